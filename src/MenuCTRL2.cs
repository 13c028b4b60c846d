using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCTRL2 : MonoBehaviour {
	
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// Like MenuCTRL.loadScene, but does not need the Loading and Sure objects.
    /// </summary>
    public void loadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        Time.timeScale = 1;
    }
}
