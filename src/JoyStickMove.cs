/*
 * Reads cross-platform virtual axes each frame to push the Rigidbody2D and drive Animator
 * parameters for moving and attacking. While changingMap is true, no force is applied and the
 * attack parameters are left untouched. The move parameters are still written from the current
 * axes.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class JoyStickMove : MonoBehaviour
{

    public float moveForce;
    private Rigidbody2D myBody;
    private bool playerMove;
    private Animator anim;
    private Vector2 lastMove;
    private bool attack;
    /// <summary>
    /// ProjectileController reads this through its cMap field to stop firing as well.
    /// </summary>
    public bool changingMap;

    void Start()
    {

        myBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        playerMove = false;
        if (!changingMap)
        {
            // This is a ±0.05 dead zone on either axis. Below it the body gets no force, and
            // lastMove keeps the previous direction for the idle pose.
            if (CrossPlatformInputManager.GetAxis("Horizontal") > 0.05f || CrossPlatformInputManager.GetAxis("Horizontal") < -0.05f || CrossPlatformInputManager.GetAxis("Vertical") > 0.05f || CrossPlatformInputManager.GetAxis("Vertical") < -0.05f)
            {
                Vector2 move = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical")) * moveForce;
                myBody.AddForce(move);
                playerMove = true;
                lastMove = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
            }

            anim.SetFloat("AttackX", CrossPlatformInputManager.GetAxis("AHorizontal"));
            anim.SetFloat("AttackY", CrossPlatformInputManager.GetAxis("AVertical"));
            if (CrossPlatformInputManager.GetAxis("AHorizontal") < -0.5 || CrossPlatformInputManager.GetAxis("AHorizontal") > 0.5 || CrossPlatformInputManager.GetAxis("AVertical") < -0.5 || CrossPlatformInputManager.GetAxis("AVertical") > 0.5)
            {
                attack = true;
                anim.SetBool("Attacking", attack);
            }
            // Attacking turns on past ±0.5 and off only when both attack axes are exactly zero, so
            // values between 0 and 0.5 keep the previous state.
            if (CrossPlatformInputManager.GetAxis("AHorizontal") == 0 && CrossPlatformInputManager.GetAxis("AVertical") == 0)
            {
                attack = false;
                anim.SetBool("Attacking", attack);
            }
        }
        anim.SetFloat("MoveX", CrossPlatformInputManager.GetAxis("Horizontal"));
        anim.SetFloat("MoveY", CrossPlatformInputManager.GetAxis("Vertical"));
        anim.SetBool("PlayerMove", playerMove);
        anim.SetFloat("LastMoveX", lastMove.x);
        anim.SetFloat("LastMoveY", lastMove.y);
    }
}
