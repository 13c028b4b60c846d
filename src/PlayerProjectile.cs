/*
 * Moves the object along its local up at speed each frame. It is removed after two seconds, or
 * when its trigger touches a tagged enemy or a wall.
 */
using UnityEngine;

public class PlayerProjectile : MonoBehaviour {

    /// <summary>
    /// ProjectileController sets this right after Instantiate.
    /// </summary>
    public float speed;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.up * speed * Time.deltaTime);
        Destroy(gameObject, 2.0f);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Skeleton" || other.gameObject.tag == "Slime" || other.gameObject.tag == "Envy" || other.gameObject.tag == "Wrath" || other.gameObject.tag == "Lust" || other.gameObject.tag == "Gluttony" || other.gameObject.tag == "Sloth" || other.gameObject.tag == "Pride" || other.gameObject.tag == "Wall" || other.gameObject.tag == "Greed")
        {
            Destroy(gameObject);
        }
    }
}
