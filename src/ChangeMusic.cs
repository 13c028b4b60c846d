using UnityEngine;

/// <summary>
/// Plays newTrack on the background music when it is not the track already set there.
/// </summary>
public class ChangeMusic : MonoBehaviour
{
    public AudioClip newTrack;
    AudioManager AM;

    void Start()
    {
        AM = FindObjectOfType<AudioManager>();
    }

    void Update()
    {
        if (newTrack != null && AM.BGM.clip != newTrack)
        {
            AM.BGM.clip = newTrack;
            AM.BGM.Play();
        }
    }
}
