using UnityEngine;

/// <summary>
/// The game scene's back key: pauses and opens the pause menu, or, while it is open (bpm), resumes and
/// closes it.
/// </summary>
public class BackButtonLS : MonoBehaviour
{
    public bool bpm;
    public PauseButton pauseButton;
    public GameObject pauseMenu;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (bpm)
            {
                pauseButton.Resume();
            }
            else
            {
                pauseButton.Pause();
            }
            pauseMenu.SetActive(bpm);
        }
    }
}
