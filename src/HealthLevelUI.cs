/*
 * Copies the player's current and maximum health and the level's experience values into two
 * sliders and two texts every frame. Max values are set before values so each slider clamps
 * against the new limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthLevelUI : MonoBehaviour
{
    public Slider healthBar;
    public Text healthText;
    public Slider exp;
    public Text Level;
    public HealthScript playerHealth;
    public LevelUp lvl;

    // Use this for initialization
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {
        healthBar.maxValue = playerHealth.MaxHealth;
        healthBar.value = playerHealth.Health;
        healthText.text = "Health: " + playerHealth.Health + "/" + playerHealth.MaxHealth;
        exp.maxValue = lvl.ReqEXP;
        exp.value = lvl.EXP;
        Level.text = "Level: " + lvl.level;
    }
}
