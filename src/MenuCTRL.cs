/*
 * Button handlers for menus. Start finds the Loading and Sure objects by name and hides them, so
 * both must be active in the scene when it starts. The new-game buttons show or hide the Sure
 * prompt, and confirming deletes all PlayerPrefs and shows Loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCTRL : MonoBehaviour
{
    public static StartLoad startLoad;
    GameObject sure;
    GameObject Loading;
    public BackButtonTS bce;
    // Use this for initialization
    void Start()
    {
        Loading = GameObject.Find("Loading");
        Loading.SetActive(false);

        sure = GameObject.Find("Sure");
        sure.SetActive(false);
    }

    public void loadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        // Restores normal time speed, so a scene loaded while timeScale was zero does not start
        // frozen.
        Time.timeScale = 1;
    }
    public void newGameButton()
    {
        sure.SetActive(true);
    }
    public void newGameYes()
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
        sure.SetActive(false);
    }
    public void newGameNo()
    {
        sure.SetActive(false);
    }

    public void loadScenePause(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        // LoadScene completes on a later frame, so PauseMenu is still found in the current scene
        // here.
        GameObject.Find("PauseMenu").SetActive(false);
    }

    public void loadSceneDied(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        GameObject.Find("YouDied").SetActive(false);
    }

    public void loadSceneContinue(string sceneName)
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
    }

    public void ExitYes()
    {
        Application.Quit();
    }
    public void ExitNo()
    {
        bce.ce = false;
    }

}
