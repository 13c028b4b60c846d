using UnityEngine;

/// <summary>
/// Holds the background music that ChangeMusic and Volume drive.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource BGM;
}
