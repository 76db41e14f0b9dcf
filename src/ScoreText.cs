/*
 * Every frame copies the static player score and summoning points from characterController into
 * two on-screen text fields.
 */
using UnityEngine;
using TMPro;

public class ScoreText : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI scoreText;
    [SerializeField] public TextMeshProUGUI summomPointsText;

    void Update()
    {
        scoreText.text = characterController.playerScore.ToString();
        summomPointsText.text = characterController.summoningPoints.ToString();
    }
}
