/*
 * When the player collides with this object, it revives seven skeletons. Each one has its health
 * set to 100, is activated, and is moved to the spawn point held by its SkeletonHealth.
 */
using UnityEngine;

public class RespawnGreed : MonoBehaviour {

	//SkeletonHealth
	public GameObject Skeleton;
	public GameObject Skeleton1;
	public GameObject Skeleton2;
	public GameObject Skeleton3;
	public GameObject Skeleton4;
	public GameObject Skeleton5;
	public GameObject Skeleton6;
	/// <summary>
	/// These pair with the Skeleton fields by suffix, so sh3 resets and places Skeleton3.
	/// </summary>
	public SkeletonHealth sh;
	public SkeletonHealth sh1;
	public SkeletonHealth sh2;
	public SkeletonHealth sh3;
	public SkeletonHealth sh4;
	public SkeletonHealth sh5;
	public SkeletonHealth sh6;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D other) {

		// No kill state is tested, so each player touch resets all seven, including live ones.
		if (other.gameObject.tag == "Player") {

			sh.EHealth = 100;
			sh1.EHealth = 100;
			sh2.EHealth = 100;
			sh3.EHealth = 100;
			sh4.EHealth = 100;
			sh5.EHealth = 100;
			sh6.EHealth = 100;

			Skeleton.SetActive (true);
			Skeleton1.SetActive (true);
			Skeleton2.SetActive (true);
			Skeleton3.SetActive (true);
			Skeleton4.SetActive (true);
			Skeleton5.SetActive (true);
			Skeleton6.SetActive (true);

			// Each target position is read from the paired health component's spawnPoint.
			Skeleton.transform.position = sh.spawnPoint.transform.position;
			Skeleton1.transform.position = sh1.spawnPoint.transform.position;
			Skeleton2.transform.position = sh2.spawnPoint.transform.position;
			Skeleton3.transform.position = sh3.spawnPoint.transform.position;
			Skeleton4.transform.position = sh4.spawnPoint.transform.position;
			Skeleton5.transform.position = sh5.spawnPoint.transform.position;
			Skeleton6.transform.position = sh6.spawnPoint.transform.position;

		}

	}
}
