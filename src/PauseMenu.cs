using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Resumes time and hides the pause menu.
    /// </summary>
    public void MenuOff()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
}
