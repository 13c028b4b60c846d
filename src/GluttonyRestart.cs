using UnityEngine;

/// <summary>
/// Touching this object resets a living boss to full health and back to its spawn point.
/// </summary>
public class GluttonyRestart : MonoBehaviour {
	public GameObject bossSpawn;
	public GluttonyHealth hp;

	public GameObject boss;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnCollisionEnter2D(Collision2D other) {

		// Once the boss is dead, the flag stops it being revived.
		if (other.gameObject.tag == "Player" && hp.GluttonyKilled == 0) {

			hp.EHealth = hp.MaxEHealth;
			boss.transform.position = bossSpawn.transform.position;

		}

	}
}
