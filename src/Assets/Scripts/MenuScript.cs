/*
 * Button handlers for loading scenes and for switching between the pause and options panels.
 * Showing options hides the pause menu and hiding options shows it again, so only one of the two
 * is up at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public CanvasGroup optionsMenu;
    public CanvasGroup pauseMenu;
    public CanvasGroup gameOver;


    public void LoadScene(string sceneName)
    {
        if (sceneName == null)
        {
            // The color tags are rich text that the Unity console renders.
            Debug.Log("<color=orange>" + gameObject.name + ": No Scene Name Was given for LoadScene function!</color>");
        }

        SceneManager.LoadScene(sceneName);
    }



    public void ShowOptionsMenu()
    {
        optionsMenu.alpha = 1;
        optionsMenu.interactable = true;
        optionsMenu.blocksRaycasts = true;
        HidePauseMenu();

    }

    public void HideOptionsMenu()
    {
        optionsMenu.alpha = 0;
        optionsMenu.interactable = false;
        optionsMenu.blocksRaycasts = false;
        ShowPauseMenu();
    }

    public void ShowPauseMenu()
    {
        pauseMenu.alpha = 1;
        pauseMenu.interactable = true;
        pauseMenu.blocksRaycasts = true;

    }

    public void HidePauseMenu()
    {
        pauseMenu.alpha = 0;
        pauseMenu.interactable = false;
        pauseMenu.blocksRaycasts = false;

    }

}
