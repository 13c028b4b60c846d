using UnityEngine;
using UnityEngine.UI;

public class Greed : MonoBehaviour {

	Vector3 Player;
	Vector2 PlayerDirection;
	float Xdif;
	float Ydif;
	public float speed;
	Rigidbody2D rb;
	public int Wall;
	float distance;
	bool run;
	Vector3 direction;
	int teleportrng;
	public GameObject teleport;
	public GameObject teleport2;
	public GameObject teleport3;
	public GameObject teleport4;
	public GameObject teleport5;
	public HealthScript hp;
	float chasePlayer=1.0f;


	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
	} 

	// Update is called once per frame
	void Update () 
		
	{
		// This measures against the position stored on an earlier frame, which is only refreshed
		// once the pause has ended.
		distance=Vector2.Distance (Player, transform.position);
		chasePlayer -= Time.deltaTime;
		if (chasePlayer <= 0.0f) {
			run = false;
			if(GameObject.Find("Player")!=null)
				Player = GameObject.Find ("Player").transform.position;
			if(distance<100){
				Xdif = Player.x - transform.position.x;
				Ydif = Player.y - transform.position.y;
				PlayerDirection=new Vector2 (Xdif,Ydif);
				if (!Physics2D.Raycast (transform.position, PlayerDirection, 50, Wall)){
					rb.AddForce ((PlayerDirection).normalized*speed);}}}
		
		// Cleared after one roll, so a touch gives one chance to jump during the one-second pause.
		if(run){
			run = false;
			// The integer overload excludes the upper bound, so this yields 0 to 5. A 0 leaves the
			// enemy where it is, so each spot and staying put each have a 1-in-6 chance.
			teleportrng=Random.Range(0, 6);
			if(teleportrng==1){
			transform.position = teleport.transform.position;}
			if(teleportrng==2){
				transform.position = teleport2.transform.position;}
			if(teleportrng==3){
				transform.position = teleport3.transform.position;}
			if(teleportrng==4){
				transform.position = teleport4.transform.position;}
			if(teleportrng==5){	
				transform.position = teleport5.transform.position;
				}
		}
	}
		
	//when touching the player, push away from them
	void OnCollisionStay2D(Collision2D PlayerHit){
		if (PlayerHit.gameObject.tag == "Player") 
		{
			float y = (PlayerHit.gameObject.transform.position.y) - (transform.position.y);
			float x = (PlayerHit.gameObject.transform.position.x) - (transform.position.x);

			// The push grows with distance. A player 2 units away gives a force of 100.
			rb.AddForce(new Vector2(-x,-y)*50);

		}	
	}

	//when getting attack by player
	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "Player"){
			hp.Health-=10.0f;
			chasePlayer=1.0f;
			run=true;
		}
	}		
}
