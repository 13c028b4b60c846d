using UnityEngine;

public class PrideRestart : MonoBehaviour
{
    public GameObject bossSpawn;
    public PrideHealth hp;
    public GameObject boss;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // After the kill, PrideKilled stays 1, so the reset zone no longer restores the boss.
        if (other.gameObject.tag == "Player" && hp.PrideKilled == 0)
        {
            hp.EHealth = hp.MaxEHealth;
            boss.transform.position = bossSpawn.transform.position;
        }
    }
}
