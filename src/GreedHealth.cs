/*
 * Tracks a boss's health, starting at 1200, and accepts at most one hit every half second. At zero
 * it hides the boss and turns on two exit objects.
 */
using UnityEngine;

public class GreedHealth : MonoBehaviour {

	public float EHealth = 1200;
	public float MaxEHealth = 1200;
	private float EHitTime;
	public int GreedKilled;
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
			
			GreedKilled = 1;

			if (GreedKilled == 1) {

				this.gameObject.SetActive (false);
				WarpExitEnable.SetActive (true);
				WarpExitEnable2.SetActive (true);

			}

		} 

		else if (GreedKilled == 0) {
			WarpExitDisable.SetActive (false);
			WarpExitDisable2.SetActive (false);

		}

	}

	public void EHealthUpdate(int damageToGive) {

		// EHitTime starts at 0. For example, a hit at 8.0 s lands, one at 8.4 s is dropped, and
		// one at 8.6 s lands.
		if (EHitTime + 0.5f < Time.time) {

			EHitTime = Time.time;

			EHealth -= damageToGive;
		}
	} 
}
