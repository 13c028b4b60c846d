/*
 * Fades the screen by setting Animator triggers. Each fade coroutine yields every frame until
 * animationComplete clears isFading, so a caller that yields on it waits for the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenFader : MonoBehaviour {

    private Animator anim;
    private bool isFading;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}

    public IEnumerator FadeToClear()
    {
        isFading = true;
        anim.SetTrigger("FadeIn");

        while(isFading)
        {
            yield return null;
        }
    }
    
    public IEnumerator FadeToBlack()
    {
        isFading = true;
        anim.SetTrigger("FadeOut");

        while (isFading)
        {
            yield return null;
        }
    }

    /// <summary>
    /// No caller in this class; Unity can call it by name from an animation event.
    /// </summary>
    void animationComplete()
    {
        isFading = false;
    }
}
