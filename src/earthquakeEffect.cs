/*
 * Wobbles the object: it tilts +6 degrees, swings to -6 after 0.02 s, then returns to its starting
 * angle after another 0.02 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class earthquakeEffect : MonoBehaviour
{
    public void shakeObject()
    {
        transform.Rotate(0, 0, 6);
        StartCoroutine(shakeEffect());

    }

    IEnumerator shakeEffect()
    {
        
        yield return new WaitForSeconds(.02f);
        transform.Rotate(0, 0, -12);
        yield return new WaitForSeconds(.02f);
        transform.Rotate(0, 0, 6);
    }

}
