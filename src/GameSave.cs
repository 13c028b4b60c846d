/*
 * Shows "GAME SAVED" in the save label for about two seconds after an object tagged Player enters
 * this object's 2D trigger, then clears it once textTime drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSave : MonoBehaviour
{
    public float textTime;
    public Text save;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (textTime > 0)
        {
            textTime -= Time.deltaTime;
            save.text = "GAME SAVED";
        }
        if (textTime < 0)
        {
            save.text = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            textTime = 2;
        } 
    }
}
