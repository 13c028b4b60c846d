/*
 * Fires an EnvyProjectile from firePoint when an aim axis passes 0.5. It first turns this object
 * toward the aim and allows one shot per timeBetweenShots seconds.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class EnvyProjectileController : MonoBehaviour {
	public EnvyProjectile projectile;
	public float bulletSpeed;
	public float timeBetweenShots;
	private float shotCounter;
	public Transform firePoint;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The counter keeps falling while idle, so the first shot after a pause fires at once.
		shotCounter -= Time.deltaTime;

		// Each firing branch resets shotCounter. With timeBetweenShots above zero, only the first
		// passing direction fires in a frame, checked in the order left, right, down, up.
		if(CrossPlatformInputManager.GetAxis("AHorizontal") < -0.5 && shotCounter <= 0)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, 270f);
			shotCounter = timeBetweenShots;
			EnvyProjectile instance = Instantiate (projectile, firePoint.position, firePoint.rotation);
			// The spawned copy takes its speed from here, not from the prefab.
			instance.speed = bulletSpeed;


		}
		if(CrossPlatformInputManager.GetAxis("AHorizontal") > 0.5 && shotCounter <= 0)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, 90);
			shotCounter = timeBetweenShots;
			EnvyProjectile instance = Instantiate (projectile, firePoint.position, firePoint.rotation);
			instance.speed = bulletSpeed;

		}
		if(CrossPlatformInputManager.GetAxis("AVertical") < -0.5 && shotCounter <= 0)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			shotCounter = timeBetweenShots;
			EnvyProjectile instance = Instantiate (projectile, firePoint.position, firePoint.rotation);
			instance.speed = bulletSpeed;

		}
		if(CrossPlatformInputManager.GetAxis("AVertical") > 0.5 && shotCounter <= 0)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, 180f);
			shotCounter = timeBetweenShots;
			EnvyProjectile instance = Instantiate (projectile, firePoint.position, firePoint.rotation);
			instance.speed = bulletSpeed;

		}
	}
}
