using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty behaviour.
/// </summary>
public class PauseMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
