using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bridges a UI slider to the background music volume.
/// </summary>
public class Volume : MonoBehaviour
{
    AudioManager AM;
    // Use this for initialization
    void Start()
    {
        AM = FindObjectOfType<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
   /// <summary>
   /// Expects the slider's 0 to 1 range; AudioSource clamps volume to that range. Throws if no
   /// AudioManager was found in Start.
   /// </summary>
   public void VolumeController(float volume){
        AM.BGM.volume = volume;
    }
}
