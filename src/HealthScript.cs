/*
 * Keeps a Health value, lowers it on enemy contact and on tagged projectile triggers under a
 * shared one-second cooldown, and shows or hides the YouDied object from Health each frame. The
 * damage callbacks only subtract Health and push the Rigidbody2D. Update then toggles YouDied and
 * clamps Health to MaxHealth, so a change made by another script, such as LevelUp's refill, takes
 * effect on the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class HealthScript : MonoBehaviour
{
    public float Health;
    public float MaxHealth;
    private Rigidbody2D rb;
    /// <summary>
    /// Time.time of the last accepted hit, shared by all damage sources, so contact and projectiles
    /// together land at most one hit per second. Because it starts at 0, nothing lands before
    /// Time.time passes 1.
    /// </summary>
    private float HitTime;
    private GameObject youDied;

    public Greed dama;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        youDied = GameObject.Find("YouDied");
        // The reference is fetched before hiding because GameObject.Find does not return inactive
        // objects.
        youDied.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Health <= 0)
        {
            youDied.SetActive(true);
        }
        if (Health > 0)
        {
            youDied.SetActive(false);
        }
        // The clamp runs after the death checks, so it never changes which way YouDied was
        // toggled.
        if (Health > MaxHealth)
        {
            Health = MaxHealth;
        }
        
    }

    /// <summary>
    /// Runs every physics step while touching. The HitTime check turns steady contact into one hit
    /// per second: a hit at 3.0 blocks others until Time.time exceeds 4.0.
    /// </summary>
    void OnCollisionStay2D(Collision2D EnemyHit)
    {
        if (EnemyHit.gameObject.tag == "Skeleton" || EnemyHit.gameObject.tag == "Slime")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 20;
                // Knockback is the negated offset to the enemy, so it points away from it and
                // grows with distance: an enemy 2 right and 1 up yields a force of (-100, -50).
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 50);
            }
        }
        if (EnemyHit.gameObject.tag == "Envy")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 50;
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 50);
            }
        }
        if (EnemyHit.gameObject.tag == "Wrath")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 30;
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                // Wrath pushes with a multiplier of 2500 instead of 50.
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 2500);
            }
        }
        if (EnemyHit.gameObject.tag == "Lust")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 15;
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 50);
            }
        }
        if (EnemyHit.gameObject.tag == "Gluttony")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 20;
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 50);
            }
        }
        if (EnemyHit.gameObject.tag == "Greed")
        {
            // Greed contact pushes and uses up the cooldown but removes no Health.
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 50);
            }
        }
        if (EnemyHit.gameObject.tag == "Pride")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 1000;
                float PushPowerY = EnemyHit.gameObject.transform.position.y - transform.position.y ;
                float PushPowerX = EnemyHit.gameObject.transform.position.x - transform.position.x;
                rb.AddForce(new Vector2(-PushPowerX, -PushPowerY) * 50);
            }
        }
    }
    /// <summary>
    /// Projectile hits remove Health without knockback, and one arriving within a second of a
    /// contact hit is ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnvyProjectile")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 50;
            }
        }
        if (other.gameObject.tag == "SlothProjectile")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 50;
            }
        }
        if (other.gameObject.tag == "PrideProjectile")
        {
            if (HitTime + 1.0f < Time.time)
            {
                HitTime = Time.time;
                Health -= 25;
            }
        }
    }
}
