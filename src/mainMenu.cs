/*
 * Button handlers that load the Demo Level or Credits scene by name, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainMenu : MonoBehaviour
{
    public void demoLevel()
    {
        SceneManager.LoadScene("Demo Level");
    }

    public void quit()
    {
        Application.Quit();
    }
    public void credits()
    {
        SceneManager.LoadScene("Credits");
    }
}
