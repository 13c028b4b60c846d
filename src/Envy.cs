/*
 * Pushes the body with force opposite to the movement axes, but only once the stun delay has run
 * out.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Envy : MonoBehaviour {
	public float moveForce;
	private Rigidbody2D myBody;
	public float stunTime = 1.5f;

	void Start () {
		myBody = GetComponent<Rigidbody2D> ();
	}
	void Update () {
		
		if (stunTime >= 0) {
			stunTime -= Time.deltaTime;
		}

		if (stunTime <= 0) {

			// Each axis has a dead zone of 0.05 to ignore small stick drift, and one axis past it
			// is enough to move.
			if (CrossPlatformInputManager.GetAxis ("Horizontal") > 0.05f || CrossPlatformInputManager.GetAxis ("Horizontal") < -0.05f || CrossPlatformInputManager.GetAxis ("Vertical") > 0.05f || CrossPlatformInputManager.GetAxis ("Vertical") < -0.05f) {
				Vector2 movement = new Vector2(-CrossPlatformInputManager.GetAxis("Horizontal"), -CrossPlatformInputManager.GetAxis("Vertical")) * moveForce;
				myBody.AddForce (movement);
			}
		}
	}
}
