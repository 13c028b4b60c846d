/*
 * Runs a chasing enemy that, once within range and not stunned, pushes toward the player when no
 * wall lies on a 50-unit ray. It also fires a volley of eight projectiles, one per fire point,
 * every timeBetweenShots seconds. It starts stunned for 3 s, and touching the player knocks it
 * back and stuns it again for 2 s.
 */
using UnityEngine;

public class Pride : MonoBehaviour {

	private Vector3 Player;
	private Vector2 PlayerDirection;
	private float Xdif;
	private float Ydif;
	public float speed;
	private Rigidbody2D rb;
	public int Wall;
	private float distance;
	private bool stun;
	private float stunTime;
	public float bulletSpeed;
	private float shotCounter;
	public float timeBetweenShots;
	public PrideProjectile projectile;
	public Transform firePoint;
	public Transform firePoint1;
	public Transform firePoint2;
	public Transform firePoint3;
	public Transform firePoint4;
	public Transform firePoint5;
	public Transform firePoint6;
	public Transform firePoint7;
	// Use this for initialization
	void Start () {
		stunTime = 3;
		stun = true;
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The shot timer runs down even out of range, so the first volley on entering range fires
		// at once.
		shotCounter -= Time.deltaTime;

		distance = Vector2.Distance (Player, transform.position);

		if (GameObject.Find ("Player") != null) {
			// The player is found by object name each frame, and with no match the last stored
			// position is kept.
			Player = GameObject.Find ("Player").transform.position;
		}

		if (stunTime > 0) {
			stunTime -= Time.deltaTime;
		} else {
			stun = false;
		}

		if (distance < 100 && !stun) {
			Xdif = Player.x - (transform.position.x);
			Ydif = Player.y - (transform.position.y);

			PlayerDirection = new Vector2 (Xdif, Ydif);

			// Wall is the layer mask of the walls, set in the inspector.
			if (!Physics2D.Raycast (transform.position, PlayerDirection, 50, Wall)) {
				rb.AddForce (PlayerDirection.normalized * speed);
			}
			// Firing depends only on range and stun, not on the wall ray above.
			if (shotCounter <= 0) {
				shotCounter = timeBetweenShots;
				// Each copy takes the position and rotation of its own fire point, so the spread
				// of a volley is set by how those eight transforms are placed.
				PrideProjectile instance = Instantiate (projectile, firePoint.position, firePoint.rotation);
				instance.speed = bulletSpeed;

				PrideProjectile instance1 = Instantiate (projectile, firePoint1.position, firePoint1.rotation);
				instance1.speed = bulletSpeed;

				PrideProjectile instance2 = Instantiate (projectile, firePoint2.position, firePoint2.rotation);
				instance2.speed = bulletSpeed;

				PrideProjectile instance3 = Instantiate (projectile, firePoint3.position, firePoint3.rotation);
				instance3.speed = bulletSpeed;

				PrideProjectile instance4 = Instantiate (projectile, firePoint4.position, firePoint4.rotation);
				instance4.speed = bulletSpeed;

				PrideProjectile instance5 = Instantiate (projectile, firePoint5.position, firePoint5.rotation);
				instance5.speed = bulletSpeed;

				PrideProjectile instance6 = Instantiate (projectile, firePoint6.position, firePoint6.rotation);
				instance6.speed = bulletSpeed;

				PrideProjectile instance7 = Instantiate (projectile, firePoint7.position, firePoint7.rotation);
				instance7.speed = bulletSpeed;
			}
		} 
	}
	void OnCollisionStay2D(Collision2D PlayerHit){

		if (PlayerHit.gameObject.tag == "Player") {
			float YH = PlayerHit.gameObject.transform.position.y - transform.position.y;
			float XH = PlayerHit.gameObject.transform.position.x - transform.position.x;

			// The knockback grows with the distance between centres, so a player 2 units above
			// gives (0, -1000).
			rb.AddForce (new Vector2 (-XH, -YH) * 500);
			stun = true;
			stunTime = 2f;

		}
	}
}
