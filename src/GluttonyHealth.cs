/*
 * Tracks the boss's health, accepting at most one hit every half second. Touching the player heals
 * it by 30, capped at 800, and at zero it hides the boss and turns on two exits.
 */
using UnityEngine;

public class GluttonyHealth : MonoBehaviour {

	public float EHealth = 800;
	public float MaxEHealth = 800;
	private float EHitTime;
	public int GluttonyKilled;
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
			
			GluttonyKilled = 1;

			if (GluttonyKilled == 1) {

				this.gameObject.SetActive (false);
				WarpExitEnable.SetActive (true);
				WarpExitEnable2.SetActive (true);

			}

		} 

		else if (GluttonyKilled == 0) {
			WarpExitDisable.SetActive (false);
			WarpExitDisable2.SetActive (false);

		}

		// The cap is the literal 800, not MaxEHealth. For example, 790 plus a 30 heal gives 820,
		// which is cut back to 800 here.
		if (EHealth >= 800) {
			EHealth = 800;
		}

	}

	public void EHealthUpdate(int damageToGive) {

		if (EHitTime + 0.5f < Time.time) {

			EHitTime = Time.time;

			EHealth -= damageToGive;
		}
	} 
	void OnCollisionEnter2D(Collision2D EnemyHit)
	{
		if (EnemyHit.gameObject.tag == "Player") {

			EHealth = EHealth + 30;

		}
	}
}
