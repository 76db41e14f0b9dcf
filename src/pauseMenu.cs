using UnityEngine.SceneManagement;
using UnityEngine;

public class pauseMenu : MonoBehaviour
{
  // This variable will hold our pausing menu game object.
  [SerializeField] GameObject pauseCanvas;
  // This variable can be accessed by outside sources.
  public static bool isPaused;

  // This function will constantly check if we have hit the esc key.
  // On esc press, the game will pause or resume.
  public void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      if (!isPaused)
      {
        pauseGame();
      }
      else
      {
        resumeGame();
      }
    }
  }
  // This function pauses the game.
  // 'isPaused' is updated since we will change it from outside scripts.
  public void pauseGame()
  {
    pauseCanvas.SetActive(true);
    Time.timeScale = 0f;
    isPaused = true;
  }

  // This function resumes the game.
  // 'isPaused' is updated since we will change it from outside scripts.
  public void resumeGame()
  {
    pauseCanvas.SetActive(false);
    Time.timeScale = 1f;
    isPaused = false;
  }

  // This function loads the main menu.
  public void mainMenu()
  {
    resumeGame();
    SceneManager.LoadScene("MainMenu");
  }
}
