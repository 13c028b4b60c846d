using UnityEngine;
using UnityEngine.UI;

public class PrideHealthUI : MonoBehaviour
{
    public Slider BossHealthBar;

    public PrideHealth hp;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The max is copied every frame, so a changed MaxEHealth shows on the bar without extra
        // wiring.
        BossHealthBar.maxValue = hp.MaxEHealth;
        BossHealthBar.value = hp.EHealth;
    }
}
