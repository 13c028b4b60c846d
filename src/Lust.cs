using UnityEngine;

/// <summary>
/// Chases the player, with a short one-second stun after each touch.
/// </summary>
public class Lust : MonoBehaviour {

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
	// Use this for initialization
	void Start () {
		stunTime = 0;
		stun = false;
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// Distance uses the position stored on the previous step.
		distance = Vector2.Distance (Player, transform.position);

		if (GameObject.Find ("Player") != null) {
			Player = GameObject.Find ("Player").transform.position;
		}

		if (stunTime > 0) {
			stunTime -= Time.deltaTime;
		} else {
			stun = false;
		}

		// Only chases within 100 units and while not stunned.
		if (distance < 100 && !stun) {
			Xdif = Player.x - (transform.position.x);
			Ydif = Player.y - (transform.position.y);

			PlayerDirection = new Vector2 (Xdif, Ydif);

			// Wall is the layer mask of the walls, set in the inspector.
			if(!Physics2D.Raycast(transform.position, PlayerDirection, 50, Wall)) {
				// Runs in FixedUpdate, so the same push on every physics step keeps the chase steady.
				rb.AddForce (PlayerDirection.normalized * speed);
			}
		} 
	}
	void OnCollisionStay2D(Collision2D PlayerHit){

		if (PlayerHit.gameObject.tag == "Player") {
			float YH = PlayerHit.gameObject.transform.position.y - transform.position.y;
			float XH = PlayerHit.gameObject.transform.position.x - transform.position.x;

			// Contact restarts the stun on every physics step.
			rb.AddForce (new Vector2 (-XH, -YH) * 50);
			stun = true;
			stunTime = 1f;

		}
	}
}
