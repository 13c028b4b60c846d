using UnityEngine;

/// <summary>
/// Chases the player after a three-second stun at start.
/// </summary>
public class Gluttony : MonoBehaviour {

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
		stunTime = 3;
		stun = true;
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Distance uses the position stored on the previous frame.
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
				// The force is scaled by the frame time, so the push per second is the same at any
				// frame rate and at any point in play.
				rb.AddForce (PlayerDirection.normalized * speed * Time.deltaTime);
			}
		} 
	}
	void OnCollisionStay2D(Collision2D PlayerHit){

		if (PlayerHit.gameObject.tag == "Player") {
			float YH = PlayerHit.gameObject.transform.position.y - transform.position.y;
			float XH = PlayerHit.gameObject.transform.position.x - transform.position.x;

			// A weak shove with a factor of 10, but contact restarts a 2.5 second stun.
			rb.AddForce (new Vector2 (-XH, -YH) * 10);
			stun = true;
			stunTime = 2.5f;

		}
	}
}
