/*
 * Gives a destructible object 100 health and damages it when ability triggers enter, chosen by the
 * trigger's tag. Lightning, fire and earthquake subtract damage and show a pop-up while the object
 * survives. A meteorite sets health straight to -1. At zero health or below, CheckIfDead grants
 * score, summoning points, a challenge count and extra countdown time once, then spawns an
 * explosion and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class damageDelt : MonoBehaviour
{
    private float totalHealth = 100; 
 
    [SerializeField] private int lightingDamage = 50;
    [SerializeField] private int earthquakeDamage = 50;
    [SerializeField] private int fireDamage = 50;
    [SerializeField] private int meteoriteDamge = 50;

    [SerializeField] private int pointsToGive = 50;
    [SerializeField] private int summoningPointsToGive = 50;

    [SerializeField] private int extraTimeToGive;

    [SerializeField] private bool isCar;
    [SerializeField] private bool isTree;
    [SerializeField] private bool isHouse;

    [SerializeField] private Transform damagePopUp;
    [SerializeField] private ParticleSystem boom;

    private GameObject LightningEffectPrefab;
    private GameObject fireEfffectPrefab;
    public bool hasAntiThunder;
    public GameObject AntiThunderObj;
    /// <summary>
    /// Set on the first death so rewards are granted once, even if further hits arrive before the
    /// object is gone.
    /// </summary>
    private bool isDead;


    // Start is called before the first frame update
    void Start()
    {
        gameObject.AddComponent<SpriteMask>();
        GetComponent<SpriteMask>().sprite = GetComponent<SpriteRenderer>().sprite;

        gameObject.AddComponent<earthquakeEffect>();
        LightningEffectPrefab = Resources.Load<GameObject>("LightningEffect");
        fireEfffectPrefab = Resources.Load<GameObject>("FireEffect");
        gameObject.AddComponent<UnityEngine.Rendering.SortingGroup>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // The point on the incoming collider nearest this object's centre; used to place pop-ups
        // and the explosion.
        Vector2 contactPoint = other.ClosestPoint(transform.position);
        earthquakeEffect earthquake = GetComponent<earthquakeEffect>();

        if (other.tag == "Lighting")
        {
            if (hasAntiThunder == true)
            {
                // With anti-thunder, the bolt moves onto AntiThunderObj with up to 0.1 of jitter
                // and shrinks to a third of its width. Its multiplier is zeroed, so it deals no
                // damage and its pop-up shows 0.
                other.transform.position = AntiThunderObj.transform.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f));
                other.transform.localScale = new Vector3(other.transform.localScale.x / 3, other.transform.localScale.y);
                other.GetComponent<LightningEffectController>().DamageMultiplier = 0;
            }
            else   
                totalHealth = totalHealth - (lightingDamage * other.GetComponent<LightningEffectController>().DamageMultiplier);

            // In either case the bolt's trace is cleared and the hit flicker is spawned as a
            // child.
            other.GetComponent<LightningEffectController>().LeaveBlackTrace = false;
            Instantiate(LightningEffectPrefab, transform);
            if(totalHealth>0)
            damagePopUpSpawn((int)(lightingDamage * other.GetComponent<LightningEffectController>().DamageMultiplier), contactPoint);
        }

        if (other.tag == "Fire")
        {

            totalHealth = totalHealth - fireDamage;
            Instantiate(fireEfffectPrefab, transform);
            if (totalHealth > 0)
                damagePopUpSpawn(fireDamage, contactPoint);

        }

        if (other.tag == "Earthquake")
        {
            earthquake.shakeObject();
            // Earthquake damage lands only after the coroutine's shake of about 4.5 s. The
            // coroutine checks death itself, because the CheckIfDead below runs first.
            StartCoroutine(TakeEarthQuakeDamage(contactPoint));
        }

        if (other.tag == "Meteorite")
        {
            // Any meteorite hit kills, whatever health remains.
            totalHealth = -1;
        }

        CheckIfDead(contactPoint);
    }

    IEnumerator TakeEarthQuakeDamage(Vector2 contactPoint)
    {
        float time = 0;
        int number = 1;
        // The first 0.01 step right makes the ±0.02 steps swing around the start, between -0.01
        // and +0.01.
        transform.position = transform.position + Vector3.right * 0.01f;

        while (time < 4.5f)
        {
            if (number % 2 == 1)
                transform.position = transform.position + Vector3.left * 0.02f;

            else
                transform.position = transform.position + Vector3.right * 0.02f;

            number = number + 1;

            // Each swing holds for four frames, and time sums their deltaTime, so the shake lasts
            // about 4.5 s at any frame rate.
            for (int i = 0; i < 4; i++)
            {
                yield return new WaitForEndOfFrame();
                time += Time.deltaTime;
            }

        }

        totalHealth = totalHealth - earthquakeDamage;
        if(totalHealth > 0)
        damagePopUpSpawn(earthquakeDamage, contactPoint);
        CheckIfDead(contactPoint);
    }

    void CheckIfDead(Vector2 contactPoint)
    {
        // Exactly 0 counts as dead, e.g. two 50-damage hits kill from 100.
        if (totalHealth <= 0 && !isDead)
        {
            isDead = true;
            givePoints(contactPoint);

            FindObjectOfType<Countdown>().AddExtraTime(extraTimeToGive);
        }
    }

    void givePoints(Vector2 contactPoint)
    {

        //adds points for killing this object
        characterController.incScore(pointsToGive);

        //adds summoningPoints
        characterController.incSummoningPoints(summoningPointsToGive);

        challengeTracker();

        Instantiate(boom, contactPoint, Quaternion.identity);
        Destroy(gameObject);
    }

    void challengeTracker()
    {
        // Flags are checked as car, then tree, then house, so an object flagged more than once
        // counts only toward the first.
        if (isCar == true)
        {
            extraPointChallenges.carsBroken = extraPointChallenges.carsBroken + 1;
        }
        else if(isTree == true)
        {
            extraPointChallenges.treesBroken = extraPointChallenges.treesBroken + 1;
        }
        else if(isHouse == true)
        {
            extraPointChallenges.housesBroken = extraPointChallenges.housesBroken + 1;
        }

    }

    void damagePopUpSpawn(int damage, Vector2 spawnlocation)
    {
        var damagePopUpInstance = Instantiate(damagePopUp, spawnlocation, Quaternion.identity);
        damagePopUpInstance.GetComponent<damagePopUp>().setDamageText(damage);
    }
}
