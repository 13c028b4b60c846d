/*
 * Fires PlayerProjectile copies from firePoint in four directions, chosen from the
 * AHorizontal/AVertical virtual axes and limited by a timeBetweenShots countdown. Each shot
 * rotates this transform to the matching angle, instantiates at firePoint's rotation and hands
 * bulletSpeed to the new projectile. Nothing fires while the linked JoyStickMove is changing map.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ProjectileController : MonoBehaviour {

    public bool isFiring;
    public PlayerProjectile projectile;
    public float bulletSpeed;
    public float timeBetweenShots;
    /// <summary>
    /// Counts down every frame, even while changingMap, and can go negative. A shot is allowed at
    /// or below zero.
    /// </summary>
    private float shotCounter;
    public Transform firePoint;
    public JoyStickMove cMap;
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        isFiring = false;
        shotCounter -= Time.deltaTime;
        if (!cMap.changingMap)
        {
            // The four checks run in order and each shot resets shotCounter. With a positive
            // timeBetweenShots, a diagonal stick fires only the first matching direction: left,
            // then right, down, up.
            if (CrossPlatformInputManager.GetAxis("AHorizontal") < -0.5 && shotCounter <= 0)
            {
                isFiring = true;
                transform.rotation = Quaternion.Euler(0f, 0f, 90);
                shotCounter = timeBetweenShots;
                PlayerProjectile newBullet = Instantiate(projectile, firePoint.position, firePoint.rotation);
                newBullet.speed = bulletSpeed;
            }
            if (CrossPlatformInputManager.GetAxis("AHorizontal") > 0.5 && shotCounter <= 0)
            {
                isFiring = true;
                transform.rotation = Quaternion.Euler(0f, 0f, 270);
                shotCounter = timeBetweenShots;
                PlayerProjectile newBullet = Instantiate(projectile, firePoint.position, firePoint.rotation);
                newBullet.speed = bulletSpeed;
            }
            if (CrossPlatformInputManager.GetAxis("AVertical") < -0.5 && shotCounter <= 0)
            {
                isFiring = true;
                transform.rotation = Quaternion.Euler(0f, 0f, 180);
                shotCounter = timeBetweenShots;
                PlayerProjectile newBullet = Instantiate(projectile, firePoint.position, firePoint.rotation);
                newBullet.speed = bulletSpeed;
            }
            if (CrossPlatformInputManager.GetAxis("AVertical") > 0.5 && shotCounter <= 0)
            {
                isFiring = true;
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                shotCounter = timeBetweenShots;
                PlayerProjectile newBullet = Instantiate(projectile, firePoint.position, firePoint.rotation);
                newBullet.speed = bulletSpeed;
            }
        }
    }
}
