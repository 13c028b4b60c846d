/*
 * Raw-axis counterpart of JoyStickMove. It pushes the Rigidbody2D from Horizontal/Vertical input
 * and writes the same Animator parameters.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    public float speed;
    private Rigidbody2D rb;
    private Animator anim;
    private bool playerMove;
    private Vector2 lastMove;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        playerMove = false;

        if (Input.GetAxisRaw("Horizontal") > 0.05f || Input.GetAxisRaw("Horizontal") < -0.05f || Input.GetAxisRaw("Vertical") > 0.05f || Input.GetAxisRaw("Vertical") < -0.05f)
        {
            // Force is scaled by Time.deltaTime, unlike JoyStickMove's moveForce, which is applied
            // unscaled each frame.
            rb.AddForce(new Vector3(Input.GetAxisRaw("Horizontal") * speed * Time.deltaTime, Input.GetAxisRaw("Vertical") * speed * Time.deltaTime, 0f));
            playerMove = true;
            lastMove = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        }

        // These are written every frame, even without movement, so the animator sees zero when
        // input stops while LastMove keeps the facing.
        anim.SetFloat("MoveX", Input.GetAxisRaw("Horizontal"));
        anim.SetFloat("MoveY", Input.GetAxisRaw("Vertical"));
        anim.SetBool("PlayerMove", playerMove);
        anim.SetFloat("LastMoveX", lastMove.x);
        anim.SetFloat("LastMoveY", lastMove.y);
    }
}
