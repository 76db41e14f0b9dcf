/*
 * Flickers a sprite for a fifth of a second and then destroys itself.
 */
using UnityEngine;

public class LightningHitEffect : MonoBehaviour
{
    SpriteRenderer renderer;
    // Start is called before the first frame update
    float lifeTime;
    Color white;
    Color transparent;
    void Start()
    {
        renderer = GetComponent<SpriteRenderer>();
        Destroy(gameObject, .2f);
        white   = new Color(1, 1, 1, 1);
        transparent = new Color(1, 1, 1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        lifeTime += Time.deltaTime;
        // Alternates opaque white and fully transparent in 0.04 s steps. It is visible until 0.04,
        // hidden to 0.08, visible to 0.12 and hidden to 0.16. After that it stays visible until
        // Start's 0.2 s destroy.
        if (lifeTime < 0.04f)
        {
            renderer.color = white;
        }else if (lifeTime<=0.08f)
        {
            renderer.color = transparent;
        }
        else if (lifeTime <= 0.12f)
        {
            renderer.color = white;
        }
        else if (lifeTime <= 0.16f)
        {
            renderer.color = transparent;
        }
        else
        {
            renderer.color = white;
        }

    }
}
