/*
 * Menu button handlers that each load a scene by name or quit. The names must match scenes added
 * to the build settings, or LoadScene fails.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public void loadlevel()
    {
        SceneManager.LoadScene("TutorialScene");
    }

    public void Creditslevel()
    {
        SceneManager.LoadScene("Credits Menu");
    }
    public void NextButton()
    {
        SceneManager.LoadScene("Demo Level");
    }

    public void quitGame()
    {
        Application.Quit();
    }

    public void mainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
