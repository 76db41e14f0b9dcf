/*
 * Turns a point total into a letter grade from S down to F. The count of completed challenges from
 * challengesUI overrides the point-based grade when it exactly equals one of the configured
 * thresholds.
 */
using UnityEngine;

public class PointRanking : MonoBehaviour
{
    [SerializeField] GameObject challengeUICanvas;
    challengesUI challengeUIScript;
    public int sMin;
    public int aMin;
    public int bMin;
    public int cMin;
    public int sThresh;
    public int aThresh;
    public int bThresh;
    public int cThresh;

    void Start()
    {
        // challengeUIScript is set only here, so ranking needs Start to have run first.
        challengeUIScript = challengeUICanvas.GetComponent<challengesUI>();
    }

    public string rankingP(int points)
    {
        if(points >= sMin)
        {
            return "S";
        }
        else if(points < sMin && points >= aMin)
        {
            return "A";
        }
        else if(points < aMin && points >= bMin)
        {
            return "B";
        }
        else if(points < bMin && points >= cMin)
        {
            return "C";
        }
        else
        {
            return "F";
        }
    }

    /// <summary>
    /// Points below cMin always give F. Otherwise the thresholds are tested for equality in the
    /// order C, B, A, S, so with cThresh 1 and bThresh 2, two completions give B.
    /// </summary>
    public string ranking(int points)
    {
        int challengesComplete = challengeUIScript.getComplete();
        if(points < cMin)
        {
            return "F";
        }
        else
        {
            if(challengesComplete == cThresh)
            {
                return "C";
            }
            else if (challengesComplete == bThresh)
            {
                return "B";
            }
            else if (challengesComplete == aThresh)
            {
                return "A";
            }
            else if (challengesComplete == sThresh)
            {
                return "S";
            }
            else
            {
                return rankingP(points);
            }
        }
    }
}
