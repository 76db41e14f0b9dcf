using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
    public float timeVal = 10.0f; //There are 60 seconds in a minute

    public Text CountPlaceholder; //The text which will display the timer
    [SerializeField] GameObject gameOverCanvas;
    public static bool isGameOver;

    public void AddExtraTime(float amount)
    {
        timeVal = timeVal + amount;
    }

    // Use this for initialization
    void Start()
    {
        isGameOver = false;


    }

    //This function is called every frame, if the MonoBehaviour is enabled
    void Update()
    {


        if (timeVal > 0)
        {
            isGameOver = false;
            timeVal -= Time.deltaTime; //reduces the time by the amount of time passed
            DisplayTime(timeVal);
           


        }
        else //This is if the game is over
        {
            isGameOver = true;
            timeVal = 0;
           

        }


    }


    void DisplayTime(float timeToDisplay)
    {
        if (timeToDisplay < 0)
        {
            timeToDisplay = 0;
            gameOverCanvas.SetActive(true);
        }

        //Displays how much time is left in the specified format
        float minutes = Mathf.FloorToInt(timeToDisplay / 60);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);


        CountPlaceholder.text = string.Format("{0:00}:{1:00}", minutes, seconds);

    }

}
