/*
 * Each physics step, turns the object about Z only, according to the mouse's world position under
 * the main camera.
 */
using UnityEngine;

public class PlayerLookMouse : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    private void FixedUpdate()
    {

        var mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Quaternion rot = Quaternion.LookRotation(transform.position - mousePosition, Vector3.forward);

        transform.rotation = rot;

        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
    }
}
