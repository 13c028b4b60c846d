using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    private Transform target;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once by name, so a Player created after Start is not followed.
        target = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The -10 keeps the camera in front of the 2D scene on the z axis.
        transform.position = target.position + new Vector3 (0,0,-10); 
    }
}
