using UnityEngine;

public class NewMapMusic : MonoBehaviour
{
    public ChangeMusic newMusic;
    public AudioClip mapMusic;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Only sets newTrack. This callback needs a non-trigger collider.
            newMusic.newTrack = mapMusic;
        } 
    }
}
