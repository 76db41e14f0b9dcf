/*
 * Plays the ClickFX clip once on mysound when ClickSound is called.
 */
using UnityEngine;

public class Audio1 : MonoBehaviour
{
    public AudioSource mysound;
    public AudioClip ClickFX;

    public void ClickSound()
    {
        mysound.PlayOneShot(ClickFX);
    }
}
