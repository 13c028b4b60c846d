using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors the boss health onto the slider each frame.
/// </summary>
public class GluttonyHealthUI : MonoBehaviour {
	public Slider BossHealthBar;

	public GluttonyHealth hp;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Max is set before value so the slider does not clamp the value to an old max.
		BossHealthBar.maxValue = hp.MaxEHealth;
		BossHealthBar.value = hp.EHealth;
	}
}
