/*
 * Keeps a boss's health and, once it reaches zero, hides the boss and shows two exit objects.
 * While the boss lives, two other objects are hidden every frame. Damage lands at most once per
 * half second.
 */
using UnityEngine;

public class PrideHealth : MonoBehaviour
{
    public float EHealth = 2000f;
    private float EHitTime;
    public int PrideKilled;
    public float MaxEHealth = 2000f;
    public GameObject WarpExitEnable;
    public GameObject WarpExitEnable2;
    public GameObject WarpExitDisable;
    public GameObject WarpExitDisable2;


    private void Start()
    {
        
    }

    private void Update()
    {
        if (EHealth <= 0)
        {
            // Once set to 1, this flag is never reset here, so the hide step in the else branch
            // stops running.
            PrideKilled = 1;
            if (PrideKilled == 1)
            {
                gameObject.SetActive(false);
                WarpExitEnable.SetActive(true);
                WarpExitEnable2.SetActive(true);
            }
        }
        else
        {
            if (PrideKilled == 0)
            {
                WarpExitDisable.SetActive(false);
                WarpExitDisable2.SetActive(false);
            }
        }
    }
    
    public void EHealthUpdate(int damageToGive)
    {
        // For example, a hit at time 3.0 sets EHitTime to 3.0, so further hits count only after
        // 3.5.
        if (EHitTime + 0.5f < Time.time)
        {
            EHitTime = Time.time;
            EHealth -= damageToGive;
        }
    }
}
