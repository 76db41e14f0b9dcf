/*
 * Fills the game-over screen and handles its buttons. Each frame the text shows the static player
 * score and the rank that PointRanking gives it, so gameOverObject must carry a PointRanking. The
 * buttons quit, return to the main menu or open the feedback scene.
 */
using UnityEngine;
using TextMeshProUGUI = TMPro.TextMeshProUGUI;

using UnityEngine.SceneManagement;

public class gameOver : MonoBehaviour
{

    [SerializeField] private TextMeshProUGUI gameOverScore;
    public bool isgameOver;
    // Start is called before the first frame update
    public GameObject gameOverObject;
    private PointRanking pointRanking;
    void Start()
    {
        pointRanking = gameOverObject.GetComponent<PointRanking>();
    }

    // Update is called once per frame
    void Update()
    {
        gameOverScore.text = "You scored " + characterController.playerScore.ToString() + " Points!\nRank: " + pointRanking.ranking(characterController.playerScore);
    }

    public void exitGame()
    {
        Application.Quit();
    }

    public void mainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void Feedback()
    {
        SceneManager.LoadScene("FeedbackScene");
    }

}
