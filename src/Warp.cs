/*
 * Teleports the player between maps behind a screen fade when the player collides with this
 * object. It sets changingMap, enables the destination map, fades to black, moves the player to
 * warpTarget, fades back, then disables the old map and clears changingMap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Warp : MonoBehaviour
{
    public Transform warpTarget;
    public GameObject mapActive;
    public GameObject mapInactive;
    public JoyStickMove changeMap;
    // Use this for initialization
    void Start()
    {

    }

    IEnumerator OnCollisionEnter2D(Collision2D other)
    {
        // The fader is looked up by its Fader tag on every collision, before the Player check.
        ScreenFader sf = GameObject.FindGameObjectWithTag("Fader").GetComponent<ScreenFader>();
        if (other.gameObject.tag == "Player")
        {
            changeMap.changingMap = true;
            mapActive.SetActive(true);
            yield return StartCoroutine(sf.FadeToBlack());
            other.gameObject.transform.position = warpTarget.position;
            yield return StartCoroutine(sf.FadeToClear());
            // The old map is turned off only after the fade back, so both maps are active while
            // the player is moved.
            mapInactive.SetActive(false);
            changeMap.changingMap = false;
        }
  
    }
}
