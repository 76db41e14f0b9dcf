/*
 * Flashes the sprite between fireColor and clearColor amountOfTicks times, holding each colour for
 * duration seconds, and ends on clearColor. E.g. 3 ticks of 0.1 s take 0.6 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireEffect : MonoBehaviour
{
    // Start is called before the first frame update
    SpriteRenderer render;
    [SerializeField] private Color fireColor;
    [SerializeField] private Color clearColor;
    [SerializeField] public float duration;
    [SerializeField] private int amountOfTicks;
    void Start()
    {
        render = GetComponent<SpriteRenderer>();
        
        StartCoroutine(fireWait());
    }

   public IEnumerator fireWait()
    {
        for (int i = 0; i < amountOfTicks; i++)
        {
            render.color = fireColor;
            yield return new WaitForSeconds(duration);
            render.color = clearColor;
            yield return new WaitForSeconds(duration);
        }
    }
   }
