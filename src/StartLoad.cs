/*
 * Restores the last saved state when the scene starts. It moves this transform to the stored
 * position and rotation, copies max health, damage, level and experience into their components,
 * hides the boss bars, hells, dungeons and HeavenEnd, and zeroes the health of bosses whose kill
 * flag is 1. With no save, each PlayerPrefs read yields 0, so the transform goes to the origin and
 * the stats start at zero.
 */
using UnityEngine;

public class StartLoad : MonoBehaviour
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
    public GameSave time;

    // Use this for initialization
    void Start()
    {

        float x = PlayerPrefs.GetFloat("PosX");
        float y = PlayerPrefs.GetFloat("PosY");
        float z = PlayerPrefs.GetFloat("PosZ");
        float xr = PlayerPrefs.GetFloat("RotX");
        float yr = PlayerPrefs.GetFloat("RotY");
        float zr = PlayerPrefs.GetFloat("RotZ");


        transform.position = new Vector3(x, y, z);
        transform.rotation = Quaternion.Euler(xr, yr, zr);
        playerHealth.MaxHealth = PlayerPrefs.GetFloat("Health");
        damagetogive.damageToGive = PlayerPrefs.GetInt("Damage");
        lvl.level = PlayerPrefs.GetInt("Lvl");
        lvl.EXP = PlayerPrefs.GetInt("EXP");
        lvl.ReqEXP = PlayerPrefs.GetInt("ReqEXP");
        // GameSave's textTime is set to 1 each time this runs.
        time.textTime = 1f;
        // Every name here must resolve, because GameObject.Find sees only active objects and each
        // result is used without a null check, so all these objects must be active when Start
        // runs.
        GameObject.Find("LustBar").SetActive(false);
        GameObject.Find("GluttonyBar").SetActive(false);
        GameObject.Find("GreedBar").SetActive(false);
        GameObject.Find("WrathBar").SetActive(false);
        GameObject.Find("SlothBar").SetActive(false);
        GameObject.Find("EnvyBar").SetActive(false);
        GameObject.Find("PrideBar").SetActive(false);
        GameObject.Find("Heaven").SetActive(true);
        GameObject.Find("HeavenEnd").SetActive(false);
        GameObject.Find("LustHell").SetActive(false);
        GameObject.Find("LustDungeon").SetActive(false);
        GameObject.Find("EnvyHell").SetActive(false);
        GameObject.Find("EnvyDungeon").SetActive(false);
        GameObject.Find("GreedHell").SetActive(false);
        GameObject.Find("GreedDungeon").SetActive(false);
        GameObject.Find("SlothHell").SetActive(false);
        GameObject.Find("SlothDungeon").SetActive(false);
        GameObject.Find("GluttonyHell").SetActive(false);
        GameObject.Find("GluttonyDungeon").SetActive(false);
        GameObject.Find("WrathHell").SetActive(false);
        GameObject.Find("WrathDungeon").SetActive(false);
        GameObject.Find("PrideHell").SetActive(false);
        GameObject.Find("PrideDungeon").SetActive(false);
        // Kill flags are loaded after the objects are hidden and before the checks below that read
        // them.
        envy.EnvyKilled = PlayerPrefs.GetInt("EnvyDead");
        gluttony.GluttonyKilled = PlayerPrefs.GetInt("GluttonyDead");
        lust.LustKilled = PlayerPrefs.GetInt("LustDead");
        pride.PrideKilled = PlayerPrefs.GetInt("PrideDead");
        sloth.FrostKilled = PlayerPrefs.GetInt("SlothDead");
        wrath.WrathKilled = PlayerPrefs.GetInt("WrathDead");
        greed.GreedKilled = PlayerPrefs.GetInt("GreedDead");
        // Only a flag of exactly 1 counts as killed; a missing key reads as 0 and leaves EHealth
        // untouched.
        if (envy.EnvyKilled == 1)
        {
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
    }

    // Update is called once per frame
    void Update()
    {

    }
}
