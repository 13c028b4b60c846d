/*
 * Pauses and resumes the game through Time.timeScale and a flag on bpm, writes a first save at
 * start when none exists, and on Restart after death reloads the player's last saved state. Its
 * PlayerPrefs keys match those that Save writes and StartLoad reads: position, rotation, max
 * health under Health, damage, level, experience and the per-boss kill flags. Restart puts the
 * transform back, restores stats, hides any boss bars and dungeons that are showing, marks killed
 * bosses dead and switches the music to mapMusic.
 */
using UnityEngine;


public class PauseButton : MonoBehaviour
{
    /// <summary>
    /// Looked up by name in Start and hidden at once; GameObject.Find sees only active objects, so
    /// PauseMenu must be active when Start runs.
    /// </summary>
    private GameObject pauseMenu;
    public BackButtonLS bpm;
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
    public ChangeMusic newMusic;
    public AudioClip mapMusic;




    // Use this for initialization
    void Start()
    {
        pauseMenu = GameObject.Find("PauseMenu");
        pauseMenu.SetActive(false);

        // GetFloat returns 0 for a missing key, so this runs only when no save exists or the
        // stored max health is 0. It records the current transform and stats as the starting
        // checkpoint.
        if (PlayerPrefs.GetFloat("Health") == 0) {
            PlayerPrefs.SetFloat("PosX", transform.position.x);
            PlayerPrefs.SetFloat("PosY", transform.position.y);
            PlayerPrefs.SetFloat("PosZ", transform.position.z);

            PlayerPrefs.SetFloat("RotX", transform.eulerAngles.x);
            PlayerPrefs.SetFloat("RotY", transform.eulerAngles.y);
            PlayerPrefs.SetFloat("RotZ", transform.eulerAngles.z);

            PlayerPrefs.SetFloat("Health", playerHealth.MaxHealth);
            // Damage is reset to 10 before it is written, so a first save starts from that value.
            damagetogive.damageToGive = 10;
            PlayerPrefs.SetInt("Damage", damagetogive.damageToGive);
            PlayerPrefs.SetInt("Lvl", lvl.level);
            PlayerPrefs.SetInt("EXP", lvl.EXP);
            PlayerPrefs.SetInt("ReqEXP", lvl.ReqEXP);
            // Kill flags are not written here; reading the missing keys later returns 0, which the
            // load code treats as not killed.
            Debug.Log("Saved");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Pause()
    {
        // At timeScale 0, Time.deltaTime is 0, so frame-based timers such as the hit cooldown in
        // Damage stop while the game is paused.
        Time.timeScale = 0.0f;
        bpm.bpm = true;
    }

    public void Resume()
    {
        Time.timeScale = 1.0f;
        bpm.bpm = false;
    }
    public void Restart()
    {
        
        // Acts only when the player's health is at or below 0, so this works as a respawn after
        // death.
        if(playerHealth.Health <= 0){
            float x = PlayerPrefs.GetFloat("PosX");
            float y = PlayerPrefs.GetFloat("PosY");
            float z = PlayerPrefs.GetFloat("PosZ");
            float xr = PlayerPrefs.GetFloat("RotX");
            float yr = PlayerPrefs.GetFloat("RotY");
            float zr = PlayerPrefs.GetFloat("RotZ");


            transform.position = new Vector3(x, y, z);
            transform.rotation = Quaternion.Euler(xr, yr, zr);
            // The saved Health key holds max health; current Health is not set here.
            playerHealth.MaxHealth = PlayerPrefs.GetFloat("Health");
            damagetogive.damageToGive = PlayerPrefs.GetInt("Damage");
            lvl.level = PlayerPrefs.GetInt("Lvl");
            lvl.EXP = PlayerPrefs.GetInt("EXP");
            lvl.ReqEXP = PlayerPrefs.GetInt("ReqEXP");
            // Kill flags are loaded before the checks further down that rely on them.
            envy.EnvyKilled = PlayerPrefs.GetInt("EnvyDead");
            gluttony.GluttonyKilled = PlayerPrefs.GetInt("GluttonyDead");
            lust.LustKilled = PlayerPrefs.GetInt("LustDead");
            pride.PrideKilled = PlayerPrefs.GetInt("PrideDead");
            sloth.FrostKilled = PlayerPrefs.GetInt("SlothDead");
            wrath.WrathKilled = PlayerPrefs.GetInt("WrathDead");
            greed.GreedKilled = PlayerPrefs.GetInt("GreedDead");
            // GameObject.Find returns only active objects, so each check hides the bar or dungeon
            // only if it is showing; the second Find repeats the lookup.
            if(GameObject.Find("LustBar") != null)
            {
                GameObject.Find("LustBar").SetActive(false);
            }
            if(GameObject.Find("GluttonyBar") != null)
            {
                GameObject.Find("GluttonyBar").SetActive(false);
            }
            if (GameObject.Find("GreedBar") != null)
            {
                GameObject.Find("GreedBar").SetActive(false);
            }
            if (GameObject.Find("WrathBar") != null)
            {
                GameObject.Find("WrathBar").SetActive(false);
            }
            if (GameObject.Find("SlothBar") != null)
            {
                GameObject.Find("SlothBar").SetActive(false);
            }
            if (GameObject.Find("EnvyBar") != null)
            {
                GameObject.Find("EnvyBar").SetActive(false);
            }
            if (GameObject.Find("PrideBar") != null)
            {
                GameObject.Find("PrideBar").SetActive(false);
            }
            if(GameObject.Find("LustDungeon") != null)
            {
                GameObject.Find("LustDungeon").SetActive(false);
            }
            if (GameObject.Find("EnvyDungeon") != null)
            {
                GameObject.Find("EnvyDungeon").SetActive(false);
            }
            if (GameObject.Find("GreedDungeon") != null)
            {
                GameObject.Find("GreedDungeon").SetActive(false);
            }
            if (GameObject.Find("SlothDungeon") != null)
            {
                GameObject.Find("SlothDungeon").SetActive(false);
            }
            if (GameObject.Find("GluttonyDungeon") != null)
            {
                GameObject.Find("GluttonyDungeon").SetActive(false);
            }
            if (GameObject.Find("WrathDungeon") != null)
            {
                GameObject.Find("WrathDungeon").SetActive(false);
            }
            if (GameObject.Find("PrideDungeon") != null)
            {
                GameObject.Find("PrideDungeon").SetActive(false);
            }
            // A flag of 1 marks the boss as killed and sets its EHealth to 0; any other value
            // leaves EHealth as it is.
            if(envy.EnvyKilled == 1){
                envy.EHealth = 0;
            }
            if (gluttony.GluttonyKilled == 1)
            {
                gluttony.EHealth = 0;
            }
            if (lust.LustKilled == 1)
            {
                lust.EHealth = 0;
            }
            if (pride.PrideKilled == 1)
            {
                pride.EHealth = 0;
            }
            if (wrath.WrathKilled == 1)
            {
                wrath.EHealth = 0;
            }
            if (greed.GreedKilled == 1)
            {
                greed.EHealth = 0;
            }
            if (sloth.FrostKilled == 1)
            {
                sloth.EHealth = 0;
            }
            // Hands mapMusic to ChangeMusic through its newTrack field.
            newMusic.newTrack = mapMusic;

        }
      
    }
}
