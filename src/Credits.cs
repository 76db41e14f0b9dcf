/*
 * Loads the MainMenu scene when the credits button calls CreditsButton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour
{
    public void CreditsButton()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
