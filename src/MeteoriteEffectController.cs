/*
 * Runs one meteorite strike on a five-second timeline. Start plays the falling sound. At five
 * seconds the impact sound plays once, the falling child is destroyed, a crater spawns and the
 * camera shakes for three seconds. Throughout, a full-screen red overlay fades in and then out.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeteoriteEffectController : MonoBehaviour
{
    Image PostProcessingColor;
    public AudioClip onHitAudioEffect;
    public AudioClip meteoriteFallingEffect;
    /// <summary>
    /// Makes the impact happen only on the first frame past five seconds.
    /// </summary>
    bool notPlayedOnHitAudioEffect = true;
    float lifeTime;
    // Start is called before the first frame update
    public GameObject Crater;

    GameObject meteoriteObject;
    void Start()
    {
        PostProcessingColor = GameObject.Find("PostProcessingColor").GetComponent<Image>();
        meteoriteObject = transform.GetChild(1).gameObject;//Animation
        Camera.main.GetComponent<AudioSource>().PlayOneShot(meteoriteFallingEffect);
    }

    // Update is called once per frame
    void Update()
    {
        lifeTime += Time.deltaTime;

        if(lifeTime>= 5 && notPlayedOnHitAudioEffect)
        {
            notPlayedOnHitAudioEffect = false;
            Camera.main.GetComponent<AudioSource>().PlayOneShot(onHitAudioEffect);
            Destroy(meteoriteObject);
            Instantiate(Crater, transform.position, Quaternion.identity);
            FindObjectOfType<CameraMovementSystem>().ShakeCamera(3);
        }
        if (PostProcessingColor != null)
            PostProcessingColor.color = ColorAtTime(lifeTime);
    }

    Color ColorAtTime(float time)
    {
        if(time<5 && time>.5f)
        {
            // Alpha ramps toward 105/160 by (time-0.5)/5. At time 5 that fraction is 0.9, so alpha
            // peaks near 0.59 just before impact.
            return new Color(255, 0, 0, Mathf.Lerp(0, 105f / 160, (time - .5f) / 5));
        }
        else if(time>=5 && time<=10)
        {
            // After impact, alpha falls linearly from 1 at five seconds to 0 at ten, e.g. 0.5 at
            // 7.5 s.
            return new Color(255, 0, 0, 1 - (time - 5)/5);
        }

        // Before 0.5 s and after ten seconds the overlay is fully transparent.
        return new Color(0, 0, 0, 0);
    }
}
