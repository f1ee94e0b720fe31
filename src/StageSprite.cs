/*
 * Fades the attached tk2dSprite in and then out on start, with coroutines that step its alpha each
 * frame and keep its RGB.
 */
using UnityEngine;
using System;
using System.Collections;

public class StageSprite : MonoBehaviour
{
    public tk2dSprite sprite;
    
    
    private void Awake()
    {
        sprite = GetComponent<tk2dSprite>();
    }
    
    private IEnumerator Start()
    {
        StartCoroutine(GoAlpha255(1, () =>
        { 
        }));
        
        // Start does not wait for the fade-in: with sec 1 it lasts about two seconds, ending near
        // this wait.
        yield return new WaitForSeconds(2);
        
        StartCoroutine(GoAlpha0(1.5f, () =>
        { 
        }));

    }

    public IEnumerator GoAlpha0(float sec, System.Action cb)
    {
        float aTime = 0;
        while (aTime< sec)
        {
            // Halving deltaTime makes a fade take 2*sec seconds.
            aTime += Time.deltaTime / 2;
            // With sec 1.5, alpha starts near 1.5 and nears 0 after about 3 seconds.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sec - aTime);
            yield return 0;
        }
        if (cb != null)
        {
            cb();
        }
        yield return 0;
    }

    public IEnumerator GoAlpha255(float sec, System.Action cb)
    {
        float aTime = 0;
        while (aTime < sec)
        {
            aTime += Time.deltaTime / 2;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
            yield return 0;
        }
        if (cb != null)
        {
            cb();
        }
        yield return 0;
    }
}
