using UnityEngine;

/// <summary>
/// The title scene's back key: shows the exit question, which MenuCTRL.ExitNo closes by clearing ce.
/// </summary>
public class BackButtonTS : MonoBehaviour
{
    public bool ce;
    public GameObject exitQuestion;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ce = true;
        }
        exitQuestion.SetActive(ce);
    }
}
