/*
 * PlaceTargetWithMouse moves its object to the clicked surface and passes its transform to
 * setTargetOn. CameraSwitch keeps exactly one of its objects active and shows that object's name.
 */
using UnityStandardAssets.SceneUtils;
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        // this script simply places an object in the scene whereever the mouse is clicked

        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;

        // Update is called once per frame
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // The object sits surfaceOffset units out along the hit normal; on a flat
                    // floor with the default of 1.5, it is placed 1.5 units above the click.
                    transform.position = hit.point + (hit.normal*surfaceOffset);

                    if (setTargetOn != null)
                    {
                        // SendMessage calls SetTarget on every component of setTargetOn that has
                        // it.
                        setTargetOn.SendMessage("SetTarget", transform);
                    }
                }
            }
        }
    }
}

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;

    private int m_CurrentActiveObject;


    private void OnEnable()
    {
        // On enable only the label is set, to the current index (0 at first); which objects are
        // active is not changed here.
        text.text = objects[m_CurrentActiveObject].name;
    }


    public void NextCamera()
    {
        // The index wraps around, so with 3 objects it goes from 2 back to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            // Only the next object stays active; all the others are deactivated.
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;

        text.text = objects[m_CurrentActiveObject].name;
    }
}
