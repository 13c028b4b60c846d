/*
 * Each frame, once EXP reaches ReqEXP, this raises level, resets EXP to 0 and adds 100 to ReqEXP.
 * It also adds 10 to the linked damage, adds 50 to MaxHealth and refills Health.
 */
using UnityEngine;

public class LevelUp : MonoBehaviour {

    public int level = 1;
    public int EXP;
    public int ReqEXP = 100;
    public bool levelUp;
    public Damage damageToGive;
    public HealthScript health;
    public HealthScript maxHealth;
    // Use this for initialization
    void Start () {
        levelUp = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (EXP >= ReqEXP)
        {
            level = level + 1;
            EXP = 0;
            // Thresholds run 100, 200, 300, and any EXP above the threshold is discarded by the
            // reset.
            ReqEXP = ReqEXP + 100;
            levelUp = true;
            if (levelUp)
            {
                Debug.Log("levelup" );
                damageToGive.damageToGive = damageToGive.damageToGive + 10;
                maxHealth.MaxHealth = maxHealth.MaxHealth + 50;
                health.Health = maxHealth.MaxHealth;
            }
        }
	}
}
