using UnityEngine;

public class DestroyOverTime : MonoBehaviour
{
    public float destroyTime;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        destroyTime -= Time.deltaTime;

        // Removes the object on the first frame its timer reaches zero; a value of zero or less
        // removes it on the first Update.
        if (destroyTime <= 0)
        {
            Destroy(gameObject);
        }
    }
}
