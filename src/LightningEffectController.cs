/*
 * Times one lightning strike. Once LightningDuration seconds have passed, the first child (the
 * animation) is destroyed. After five seconds the whole strike is removed. On any frame where
 * LeaveBlackTrace is false, the second child is destroyed.
 */
using UnityEngine;

public class LightningEffectController : MonoBehaviour
{

    float lifeTime;
    GameObject lightningAnimationObject;


    GameObject blackTrace;


    /// <summary>
    /// damageDelt scales lightning damage by this value and sets it to 0 when the target has
    /// anti-thunder.
    /// </summary>
    public float DamageMultiplier = 1;
    public float LightningDuration;
    public bool LeaveBlackTrace;
    
    // Start is called before the first frame update
    void Start()
    {
        lightningAnimationObject = transform.GetChild(0).gameObject;
        blackTrace = transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        lifeTime += Time.deltaTime;
        if(lifeTime > LightningDuration)
        {
            Destroy(lightningAnimationObject);
        }

        if(lifeTime > 5)
        {
            Destroy(gameObject);
        }

        if (!LeaveBlackTrace)
        {
            Destroy(blackTrace);
        }
    }
}
