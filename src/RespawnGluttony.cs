/*
 * When the player collides with this object, it revives seven slimes. Each one has its health set
 * to 50, is activated, and is moved to the spawn point held by its SlimeHealth.
 */
using UnityEngine;

public class RespawnGluttony : MonoBehaviour {
	//slimehealth
	public GameObject Slime;
	public GameObject Slime1;
	public GameObject Slime2;
	public GameObject Slime3;
	public GameObject Slime4;
	public GameObject Slime5;
	public GameObject Slime6;
	/// <summary>
	/// These pair with the Slime fields by suffix, so sh4 resets and places Slime4.
	/// </summary>
	public SlimeHealth sh;
	public SlimeHealth sh1;
	public SlimeHealth sh2;
	public SlimeHealth sh3;
	public SlimeHealth sh4;
	public SlimeHealth sh5;
	public SlimeHealth sh6;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter2D(Collision2D other) {

		// There is no alive check, so each player touch repeats the whole reset.
		if (other.gameObject.tag == "Player") {

			// Slimes come back with 50 health, half the 100 that the skeleton respawn scripts use.
			sh.EHealth = 50;
			sh1.EHealth = 50;
			sh2.EHealth = 50;
			sh3.EHealth = 50;
			sh4.EHealth = 50;
			sh5.EHealth = 50;
			sh6.EHealth = 50;

			Slime.SetActive (true);
			Slime1.SetActive (true);
			Slime2.SetActive (true);
			Slime3.SetActive (true);
			Slime4.SetActive (true);
			Slime5.SetActive (true);
			Slime6.SetActive (true);

			Slime.transform.position = sh.spawnPoint.transform.position;
			Slime1.transform.position = sh1.spawnPoint.transform.position;
			Slime2.transform.position = sh2.spawnPoint.transform.position;
			Slime3.transform.position = sh3.spawnPoint.transform.position;
			Slime4.transform.position = sh4.spawnPoint.transform.position;
			Slime5.transform.position = sh5.spawnPoint.transform.position;
			Slime6.transform.position = sh6.spawnPoint.transform.position;

		}

	}
}
