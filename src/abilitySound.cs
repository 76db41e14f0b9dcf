/*
 * Each frame, picks the clip from characterController.getAbilityNum: 1 lightning, 2 meteorite, 3
 * fire, 4 earthquake, anything else defaultSound. It plays the clip when Fire1 goes down, unless
 * pauseMenu.isPaused or Countdown.isGameOver is set.
 */
using UnityEngine;

public class abilitySound : MonoBehaviour
{
     public AudioClip lightning;
     public AudioClip meteorite;
     public AudioClip fire;
     public AudioClip earthquake;
     public AudioClip defaultSound;
     public AudioSource audioData;

     void Start()
     {
          // Overwrites any inspector-assigned audioData with this object's own AudioSource, so one
          // must be attached here.
          audioData = GetComponent<AudioSource>();
     }

     void Update()
     {
          switch (characterController.getAbilityNum())
          {
               case 1:
                    audioData.clip = lightning;
                    break;
               case 2:
                    audioData.clip = meteorite;
                    break;
               case 3:
                    audioData.clip = fire;
                    break;
               case 4:
                    audioData.clip = earthquake;
                    break;
               default:
                    audioData.clip = defaultSound;
                    break;
          }
          if (Input.GetButtonDown("Fire1") && !pauseMenu.isPaused && !Countdown.isGameOver)
               audioData.Play();
     }
}
