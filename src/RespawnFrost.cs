/*
 * When the player collides with this object, it revives twenty-one skeletons, Skeleton through
 * Skeleton20. Each one has its health set back to 100, is activated, and is moved to its health
 * component's spawn point.
 */
using UnityEngine;

public class RespawnFrost : MonoBehaviour {

	//SkeletonColdHealth
	public GameObject Skeleton;
	public GameObject Skeleton1;
	public GameObject Skeleton2;
	public GameObject Skeleton3;
	public GameObject Skeleton4;
	public GameObject Skeleton5;
	public GameObject Skeleton6;
	public GameObject Skeleton7;
	public GameObject Skeleton8;
	public GameObject Skeleton9;
	public GameObject Skeleton10;
	public GameObject Skeleton11;
	public GameObject Skeleton12;
	public GameObject Skeleton13;

	/// <summary>
	/// Skeleton14 to Skeleton20 follow the same pattern. A new skeleton needs an object field, a
	/// matching health field, and one line in each of the three blocks below.
	/// </summary>
	public GameObject Skeleton14;
	public GameObject Skeleton15;
	public GameObject Skeleton16;
	public GameObject Skeleton17;
	public GameObject Skeleton18;
	public GameObject Skeleton19;
	public GameObject Skeleton20;

	/// <summary>
	/// These pair with the Skeleton fields by suffix, so sh12 resets and places Skeleton12. If a
	/// pair is mismatched in the inspector, one skeleton's health is reset while another skeleton
	/// is moved.
	/// </summary>
	public SkeletonColdHealth sh;
	public SkeletonColdHealth sh1;
	public SkeletonColdHealth sh2;
	public SkeletonColdHealth sh3;
	public SkeletonColdHealth sh4;
	public SkeletonColdHealth sh5;
	public SkeletonColdHealth sh6;
	public SkeletonColdHealth sh7;
	public SkeletonColdHealth sh8;
	public SkeletonColdHealth sh9;
	public SkeletonColdHealth sh10;
	public SkeletonColdHealth sh11;
	public SkeletonColdHealth sh12;
	public SkeletonColdHealth sh13;

	public SkeletonColdHealth sh14;
	public SkeletonColdHealth sh15;
	public SkeletonColdHealth sh16;
	public SkeletonColdHealth sh17;
	public SkeletonColdHealth sh18;
	public SkeletonColdHealth sh19;
	public SkeletonColdHealth sh20;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D other) {

		// Any player touch runs the whole reset, with no check of whether the boss or the
		// skeletons are alive.
		if (other.gameObject.tag == "Player") {

			// Health is set first. These are plain field writes, so components can be reset while
			// their objects are still inactive.
			sh.EHealth = 100;
			sh1.EHealth = 100;
			sh2.EHealth = 100;
			sh3.EHealth = 100;
			sh4.EHealth = 100;
			sh5.EHealth = 100;
			sh6.EHealth = 100;
			sh7.EHealth = 100;
			sh8.EHealth = 100;
			sh9.EHealth = 100;
			sh10.EHealth = 100;
			sh11.EHealth = 100;
			sh12.EHealth = 100;
			sh13.EHealth = 100;

			sh14.EHealth = 100;
			sh15.EHealth = 100;
			sh16.EHealth = 100;
			sh17.EHealth = 100;
			sh18.EHealth = 100;
			sh19.EHealth = 100;
			sh20.EHealth = 100;

			// SetActive(true) leaves an already active object as it is, so live skeletons stay on
			// and are only healed and moved.
			Skeleton.SetActive (true);
			Skeleton1.SetActive (true);
			Skeleton2.SetActive (true);
			Skeleton3.SetActive (true);
			Skeleton4.SetActive (true);
			Skeleton5.SetActive (true);
			Skeleton6.SetActive (true);
			Skeleton7.SetActive (true);
			Skeleton8.SetActive (true);
			Skeleton9.SetActive (true);
			Skeleton10.SetActive (true);
			Skeleton11.SetActive (true);
			Skeleton12.SetActive (true);
			Skeleton13.SetActive (true);

			Skeleton14.SetActive (true);
			Skeleton15.SetActive (true);
			Skeleton16.SetActive (true);
			Skeleton17.SetActive (true);
			Skeleton18.SetActive (true);
			Skeleton19.SetActive (true);
			Skeleton20.SetActive (true);

			// Moving each skeleton to its spawn point also pulls back any skeleton that is still
			// alive.
			Skeleton.transform.position = sh.spawnPoint.transform.position;
			Skeleton1.transform.position = sh1.spawnPoint.transform.position;
			Skeleton2.transform.position = sh2.spawnPoint.transform.position;
			Skeleton3.transform.position = sh3.spawnPoint.transform.position;
			Skeleton4.transform.position = sh4.spawnPoint.transform.position;
			Skeleton5.transform.position = sh5.spawnPoint.transform.position;
			Skeleton6.transform.position = sh6.spawnPoint.transform.position;
			Skeleton7.transform.position = sh7.spawnPoint.transform.position;
			Skeleton8.transform.position = sh8.spawnPoint.transform.position;
			Skeleton9.transform.position = sh9.spawnPoint.transform.position;
			Skeleton10.transform.position = sh10.spawnPoint.transform.position;
			Skeleton11.transform.position = sh11.spawnPoint.transform.position;
			Skeleton12.transform.position = sh12.spawnPoint.transform.position;
			Skeleton13.transform.position = sh13.spawnPoint.transform.position;

			Skeleton14.transform.position = sh14.spawnPoint.transform.position;
			Skeleton15.transform.position = sh15.spawnPoint.transform.position;
			Skeleton16.transform.position = sh16.spawnPoint.transform.position;
			Skeleton17.transform.position = sh17.spawnPoint.transform.position;
			Skeleton18.transform.position = sh18.spawnPoint.transform.position;
			Skeleton19.transform.position = sh19.spawnPoint.transform.position;
			Skeleton20.transform.position = sh20.spawnPoint.transform.position;

		}

	}
}
