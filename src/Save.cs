/*
 * Acts as a checkpoint: when an object tagged Player enters its trigger, it writes this object's
 * own position and rotation, the player's stats and every boss kill flag to PlayerPrefs, then
 * refills the player's health. StartLoad and PauseButton.Restart read the same keys back.
 */
using UnityEngine;

public class Save : MonoBehaviour
{
   public HealthScript playerHealth;
    public Damage damagetogive;
    public LevelUp lvl;
    public EnvyHealth envy;
    public GluttonyHealth gluttony;
    public LustHealth lust;
    public PrideHealth pride;
    public FrostHealth sloth;
    public WrathHealth wrath;
    public GreedHealth greed;

    // Use this for initialization
    void Start()
    {
       
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // transform here belongs to the checkpoint, not the player, so a reload puts the
            // player at the checkpoint.
            PlayerPrefs.SetFloat("PosX", transform.position.x);
            PlayerPrefs.SetFloat("PosY", transform.position.y);
            PlayerPrefs.SetFloat("PosZ", transform.position.z);

            PlayerPrefs.SetFloat("RotX", transform.eulerAngles.x);
            PlayerPrefs.SetFloat("RotY", transform.eulerAngles.y);
            PlayerPrefs.SetFloat("RotZ", transform.eulerAngles.z);
 
            // MaxHealth is stored under the key Health and loaded back into MaxHealth.
            PlayerPrefs.SetFloat("Health", playerHealth.MaxHealth);
            PlayerPrefs.SetInt("Damage", damagetogive.damageToGive);
            PlayerPrefs.SetInt("Lvl", lvl.level);
            PlayerPrefs.SetInt("EXP", lvl.EXP);
            PlayerPrefs.SetInt("ReqEXP", lvl.ReqEXP);
            PlayerPrefs.SetInt("EnvyDead", envy.EnvyKilled);
            PlayerPrefs.SetInt("GluttonyDead", gluttony.GluttonyKilled);
            PlayerPrefs.SetInt("LustDead", lust.LustKilled);
            PlayerPrefs.SetInt("PrideDead", pride.PrideKilled);
            PlayerPrefs.SetInt("SlothDead", sloth.FrostKilled);
            PlayerPrefs.SetInt("WrathDead", wrath.WrathKilled);
            PlayerPrefs.SetInt("GreedDead", greed.GreedKilled);

            Debug.Log("Saved");
            // Health is refilled after saving; current health itself is not part of the save.
            playerHealth.Health = playerHealth.MaxHealth;
        }
    }
}
