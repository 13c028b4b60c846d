/*
 * Moves its object upward at a fixed speed each frame, shows damageToGive in a UI text, and deals
 * that damage to enemies it touches. A trigger contact with one of nine enemy tags spawns a blood
 * effect and a damage-number object at hit, calls that enemy's health component, and starts a 0.5
 * s cooldown that Update runs down. Contacts during the cooldown are ignored, so one swing cannot
 * land several hits in quick succession.
 */
using UnityEngine;
using UnityEngine.UI;

public class Damage : MonoBehaviour
{
    /// <summary>
    /// Upward speed in units per second; with speed 2 and a 0.02 s frame the object rises 0.04
    /// units that frame.
    /// </summary>
    public float speed;

    public Text damageNumberText;
    public GameObject BloodParticle;
    /// <summary>
    /// Spawn point for both effects; the blood effect also copies its rotation.
    /// </summary>
    public Transform hit;
    public GameObject damageNumbers;
    /// <summary>
    /// Seconds left before another hit can land; it counts down with Time.deltaTime, so it does not
    /// run down while Time.timeScale is 0.
    /// </summary>
    float numberDelay;
    /// <summary>
    /// Damage per hit, passed to the enemy's EHealthUpdate and shown in damageNumberText; the save
    /// and load code writes and reads it under the key Damage.
    /// </summary>
    public int damageToGive = 10;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts down every frame until it reaches 0; once at or below 0 the next hit is allowed.
        if (numberDelay > 0)
        {
            numberDelay -= Time.deltaTime;
        }
        // Rewritten every frame, so a new damageToGive set by loading shows up on the next frame.
        damageNumberText.text = damageToGive.ToString();
        // Only y changes; x and z keep their current values.
        transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
    }

    void OnTriggerEnter2D(Collider2D other)
    {


        // Each hit adds 0.5 s of cooldown; from 0, a hit means no new hit until 0.5 s later.
        if (numberDelay <= 0)
        {
            // A collider carries one tag, so at most one of these branches runs per contact and
            // the cooldown grows by at most 0.5 s.
            if (other.gameObject.tag == "Skeleton")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                // The tagged object must carry a SkeletonHealth component; GetComponent returns
                // null otherwise and the call fails.
                other.gameObject.GetComponent<SkeletonHealth>().EHealthUpdate(damageToGive);
                // The number object is spawned unrotated, unlike the blood effect, which takes
                // hit's rotation.
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Slime")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<SlimeHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Envy")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<EnvyHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Wrath")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<WrathHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Sloth")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                // The Sloth tag is handled by FrostHealth, the same type the pause and load code
                // use for the sloth boss.
                other.gameObject.GetComponent<FrostHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Lust")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<LustHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Gluttony")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<GluttonyHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Pride")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<PrideHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
            if (other.gameObject.tag == "Greed")
            {
                numberDelay += 0.5f;
                Instantiate(BloodParticle, hit.position, hit.rotation);
                other.gameObject.GetComponent<GreedHealth>().EHealthUpdate(damageToGive);
                Instantiate(damageNumbers, hit.position, Quaternion.Euler(Vector3.zero));
            }
        }

    }

}
