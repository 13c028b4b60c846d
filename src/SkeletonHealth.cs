using UnityEngine;

/// <summary>
/// Enemy health; at zero it hides the enemy, which a respawn shows again, and gives its experience
/// to the player.
/// </summary>
public class SkeletonHealth : MonoBehaviour {

	public float EHealth = 100;
	private float EHitTime;
	public GameObject spawnPoint;
	public LevelUp lvl;
	public int expToGive = 20;

	// Update is called once per frame
	void Update () {
		if (EHealth <= 0) {

			lvl.EXP += expToGive;
			this.gameObject.SetActive (false);

		}
	}

	public void EHealthUpdate(int damageToGive) {

		// Half a second of invulnerability after each accepted hit.
		if (EHitTime + 0.5f < Time.time) {

			EHitTime = Time.time;

			EHealth -= damageToGive;
		}
	}
}
