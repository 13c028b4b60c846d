/*
 * Tracks a boss's health, starting at 300, and accepts at most one hit every half second. At zero
 * it hides the boss and turns on two exit objects.
 */
using UnityEngine;

public class LustHealth : MonoBehaviour {

	public float EHealth = 300;
	public float MaxEHealth = 300;
	private float EHitTime;
	public int LustKilled;
	public GameObject WarpExitEnable;
	public GameObject WarpExitEnable2;
	public GameObject WarpExitDisable;
	public GameObject WarpExitDisable2;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if (EHealth <= 0) {

			LustKilled = 1;

			if (LustKilled == 1) {

				this.gameObject.SetActive (false);
				WarpExitEnable.SetActive (true);
				WarpExitEnable2.SetActive (true);

			}

		} 

		else if (LustKilled == 0) {
			WarpExitDisable.SetActive (false);
			WarpExitDisable2.SetActive (false);

		}

	}

	public void EHealthUpdate(int damageToGive) {

		// EHitTime starts at 0. For example, a hit at 2.0 s lands, one at 2.5 s is dropped, and
		// one at 2.6 s lands.
		if (EHitTime + 0.5f < Time.time) {

			EHitTime = Time.time;

			EHealth -= damageToGive;
		}
	} 
}
