using UnityEngine;

/// <summary>
/// Moves along its local up axis; the spawn rotation picks the direction.
/// </summary>
public class FrostProjectile : MonoBehaviour {
	public float speed;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.up * speed * Time.deltaTime);

		// Called each frame, so the five-second timer is scheduled again on every frame.
		Destroy (gameObject, 5);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Wall") {
			Destroy (gameObject);
		}

	}
}
