/*
 * Holds per-scene break-challenge targets and the static counts that damageDelt increments and
 * challengesUI reads. Start zeroes the counts, so they restart in each scene holding this
 * component.
 */
using UnityEngine;

public class extraPointChallenges : MonoBehaviour
{
    public static int carsBroken;
    public static int treesBroken;
    public static int housesBroken;

    public int carsToBreakChallenge;
    public int treesToBreakChallenge;
    public int housesToBreakChallenge;

    public bool isCarChallengeComplete;
    public bool isTreesBrokenChallengeComplete;
    public bool isHousesBrokenChallengeComplete;
    
    // Start is called before the first frame update
    void Start()
    {
        carsBroken = 0;
        treesBroken = 0;
        housesBroken = 0;
    }

}
