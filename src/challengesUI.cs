/*
 * Shows progress on three break-count challenges: trees, houses and cars. Each frame it reads the
 * static counts in extraPointChallenges and compares them with the targets on gameManager's
 * extraPointChallenges component. Below a target, the text shows the count and the target. At or
 * above it, the text turns green, shows the target twice and counts the challenge once into
 * totalComplete. resetComplete zeroes that total but leaves the per-challenge flags set, so
 * challenges already met are not counted again.
 */
using UnityEngine;
using TextMeshProUGUI = TMPro.TextMeshProUGUI;

public class challengesUI : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField] private TextMeshProUGUI carChallengeText;
    [SerializeField] private TextMeshProUGUI treeChallengeText;
    [SerializeField] private TextMeshProUGUI houseChallengeText;

    /// <summary>
    /// Colour given to a challenge text when its target is reached; nothing shown here sets it
    /// back.
    /// </summary>
    [SerializeField] private Color32 green;

    private extraPointChallenges extraPointChallengesManager;

    public GameObject gameManager;

    /// <summary>
    /// Number of challenges met. Each flag below lets a challenge add to it at most once.
    /// </summary>
    int totalComplete;
    bool treeCom;
    bool houseCom;
    bool carCom;
    void Start()
    {
        // gameManager must carry an extraPointChallenges component, whose targets are read every
        // frame.
        extraPointChallengesManager = gameManager.GetComponent<extraPointChallenges>();

        totalComplete = 0;
        treeCom = false;
        houseCom = false;
        carCom = false;
    }

    // Update is called once per frame
    void Update()
    {
        treeText();
        houseText();
        carText();
    }

    void treeText()
    {
        if (extraPointChallenges.treesBroken < extraPointChallengesManager.treesToBreakChallenge)
        {
            // Below the target, e.g. 3 of 10 trees, the text reads "3    10".
            treeChallengeText.text = extraPointChallenges.treesBroken.ToString() + "    " + extraPointChallengesManager.treesToBreakChallenge.ToString();
        }
        if (extraPointChallenges.treesBroken >= extraPointChallengesManager.treesToBreakChallenge)
        {
            treeChallengeText.color = green;
            // The target is shown in both places, so a count past it, such as 12 of 10, still
            // reads "10    10".
            treeChallengeText.text = extraPointChallengesManager.treesToBreakChallenge.ToString() + "    " + extraPointChallengesManager.treesToBreakChallenge.ToString();
            if (treeCom == false)
            {
                totalComplete = totalComplete + 1;
                treeCom = true;
            }
        }

    }

    void houseText()
    {
        if (extraPointChallenges.housesBroken < extraPointChallengesManager.housesToBreakChallenge)
        {
            houseChallengeText.text = extraPointChallenges.housesBroken.ToString() + "    " + extraPointChallengesManager.housesToBreakChallenge.ToString();
        }
        if (extraPointChallenges.housesBroken >= extraPointChallengesManager.housesToBreakChallenge)
        {
            houseChallengeText.color = green;
            houseChallengeText.text = extraPointChallengesManager.housesToBreakChallenge.ToString() + "    " + extraPointChallengesManager.housesToBreakChallenge.ToString();
            if (houseCom == false)
            {
                totalComplete = totalComplete + 1;
                houseCom = true;
            }
        }
    }

    void carText()
    {
        if (extraPointChallenges.carsBroken < extraPointChallengesManager.carsToBreakChallenge)
        {
            carChallengeText.text = extraPointChallenges.carsBroken.ToString() + "    " + extraPointChallengesManager.carsToBreakChallenge.ToString();
        }
        if (extraPointChallenges.carsBroken >= extraPointChallengesManager.carsToBreakChallenge)
        {
            carChallengeText.color = green;
            carChallengeText.text = extraPointChallengesManager.carsToBreakChallenge.ToString() + "    " + extraPointChallengesManager.carsToBreakChallenge.ToString();
            if (carCom == false)
            {
                totalComplete = totalComplete + 1;
                carCom = true;
            }
        }
    }

    public int getComplete()
    {
        return totalComplete;
    }
    public void resetComplete()
    {
        totalComplete = 0;
    }

}
