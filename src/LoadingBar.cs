/*
 * Shows the Loading object and starts a coroutine that, after one second, loads scene build index
 * 4 in the background and copies its progress into the progBar slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour {
    AsyncOperation ao;
    public Slider progBar;
    public GameObject Loading;

    void Start () {
        progBar.value = 0.1f;
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void LoadLevel01()
    {
        Loading.SetActive(true);
        StartCoroutine(LoadLevelProgress());
    }

    IEnumerator LoadLevelProgress()
    {
        yield return new WaitForSeconds(1f);
        ao = SceneManager.LoadSceneAsync(4);
        Debug.Log(ao.progress);
        // With activation held back, progress stops at 0.9 and isDone stays false, so the loop
        // keeps running until activation is allowed after a two-second pause.
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            progBar.value = ao.progress;
            if (ao.progress >= 0.3f) { yield return new WaitForSeconds(2f); }
            if (ao.progress >= 0.9f) { yield return new WaitForSeconds(2f); ao.allowSceneActivation = true; }
            yield return null;
        }

        yield return null;
    }

}
