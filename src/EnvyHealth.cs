/*
 * Tracks a boss's health, accepting at most one hit every half second. At zero it hides the boss
 * and turns on two exit objects.
 */
using UnityEngine;

public class EnvyHealth : MonoBehaviour {

	public float EHealth = 1000;
	public float MaxEHealth = 1000;
	private float EHitTime;
	public int EnvyKilled;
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
			
			EnvyKilled = 1;

			if (EnvyKilled == 1) {

				this.gameObject.SetActive (false);
				WarpExitEnable.SetActive (true);
				WarpExitEnable2.SetActive (true);

			}

		} 

		else if (EnvyKilled == 0) {
			WarpExitDisable.SetActive (false);
			WarpExitDisable2.SetActive (false);

		}

	}

	public void EHealthUpdate(int damageToGive) {

		// EHitTime starts at 0. For example, a hit at 10.0 s lands, one at 10.3 s is dropped, and
		// one at 10.6 s lands.
		if (EHitTime + 0.5f < Time.time) {

			EHitTime = Time.time;

			EHealth -= damageToGive;
		}
	} 
}
