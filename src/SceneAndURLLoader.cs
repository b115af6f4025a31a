/*
 * Loads a scene by name after turning off the pause menu found among the children, and opens URLs
 * with Application.OpenURL.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneAndURLLoader : MonoBehaviour {
    private PauseMenu m_PauseMenu;

    private void Awake()
    {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        // The pause menu is switched off before the scene changes.
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
