/*
 * Pushes an enemy toward the player on each physics step while they are under 100 units apart, the
 * enemy is not stunned, and a 50-unit ray toward the player hits no wall. Touching the player
 * knocks the enemy back and stuns it.
 */
using UnityEngine;

public class Frost : MonoBehaviour {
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

		distance = Vector2.Distance (Player, transform.position);

		if (GameObject.Find ("Player") != null) {
			// The player is found by object name on each step, and if none is found the last
			// stored position is kept.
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
			if(!Physics2D.Raycast(transform.position, PlayerDirection, 50, Wall)) {
				rb.AddForce (PlayerDirection.normalized * speed);
			}
		} 
	}
	void OnCollisionStay2D(Collision2D PlayerHit){
		
		if (PlayerHit.gameObject.tag == "Player") {
			float YH = PlayerHit.gameObject.transform.position.y - transform.position.y;
			float XH = PlayerHit.gameObject.transform.position.x - transform.position.x;

			// The force grows with the gap, so a player 1 unit to the right gives (-500, 0).
			rb.AddForce (new Vector2 (-XH, -YH) * 500);
			stun = true;
			stunTime = 2f;

		}
	}
}
