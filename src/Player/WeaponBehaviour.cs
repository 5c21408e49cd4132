/*
 * Fires the player's bullets when Fire1 is pressed, gated by a cooldown, and spawns one, two or
 * three bullets depending on projIndex. Each frame it also writes the cooldown and projectile
 * level to two UI texts. Shoot reads fireRate and lastShot, and the two upgrade methods change
 * fireRate and projIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponBehaviour : MonoBehaviour {
	//series of projectiles
	public int projIndex = 1;
	
	//stats - tweakable here
	//for objects in unity
	public Transform player;
	public Transform firePoint;
	public Transform firePointWingL;
	public Transform firePointWingR;
	public Text fireRateText;
	public Text projectileText;
	//for game
	public float fireRate;
	public GameObject bulletPrefab;
	private float bulletForce = 7f;
	public AudioClip shoot;
	public AudioSource shipSource;
	/// <summary>
	/// Starting at -10 lets the first press fire at once: 0 &gt; 1 + (-10).
	/// </summary>
	public float lastShot = -10;
		
	void Start ()
	{
		// Overrides any inspector value, so the cooldown always starts at 1 second.
		fireRate = 1f;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown( "Fire1" ))
		{
			Shoot();
		}
		//messing around with this in the visual part
		fireRateText.text = "" + fireRate + " 's";
		projectileText.text = "" + projIndex;
	}
	
	void Shoot() {
		// With fireRate 1 and lastShot 3.0, presses fire only once Time.time passes 4.0. Earlier
		// presses are dropped, not queued.
		if ( Time.time > fireRate + lastShot) {
			if (projIndex == 1) {
				shipSource.PlayOneShot(shoot, 1f);
				GameObject bullet = Instantiate( bulletPrefab, firePoint.position, firePoint.rotation );
				Rigidbody2D bulletRB = bullet.GetComponent<Rigidbody2D>();
				bulletRB.AddForce( firePoint.up * bulletForce, ForceMode2D.Impulse );
				lastShot = Time.time;
			}
			
			if (projIndex == 2) {
				shipSource.PlayOneShot(shoot, 1f);
				GameObject bulletL = Instantiate( bulletPrefab, firePointWingL.position, player.rotation );
				GameObject bulletR = Instantiate( bulletPrefab, firePointWingR.position, player.rotation );
				Rigidbody2D bulletLRB = bulletL.GetComponent<Rigidbody2D>();
				Rigidbody2D bulletRRB = bulletR.GetComponent<Rigidbody2D>();
				// In level 2 both wing bullets are pushed along firePoint.up, while level 3 pushes
				// each along its own wing point's up.
				bulletLRB.AddForce( firePoint.up * bulletForce, ForceMode2D.Impulse );
				bulletRRB.AddForce( firePoint.up * bulletForce, ForceMode2D.Impulse );
				lastShot = Time.time;
			}
			
			if (projIndex == 3) {
				shipSource.PlayOneShot(shoot, 1f);
				GameObject bulletL = Instantiate( bulletPrefab, firePointWingL.position, player.rotation );
				GameObject bulletR = Instantiate( bulletPrefab, firePointWingR.position, player.rotation );
				GameObject bulletF = Instantiate( bulletPrefab, firePoint.position, player.rotation );
				Rigidbody2D bulletLRB = bulletL.GetComponent<Rigidbody2D>();
				Rigidbody2D bulletRRB = bulletR.GetComponent<Rigidbody2D>();
				Rigidbody2D bulletFRB = bulletF.GetComponent<Rigidbody2D>();
				bulletLRB.AddForce( firePointWingL.up * bulletForce, ForceMode2D.Impulse );
				bulletRRB.AddForce( firePointWingR.up * bulletForce, ForceMode2D.Impulse );
				bulletFRB.AddForce( firePoint.up * bulletForce, ForceMode2D.Impulse );
				lastShot = Time.time;
			}
		}
	}
	
	public void UpgradeFireRate() {
		// There is no lower bound. Ten upgrades from 1 bring the cooldown to about zero, after
		// which every press fires.
		fireRate -= 0.1f;
	}
	
	public void UpgradeProjectiles() {
		// Caps projIndex at 3, the highest level Shoot handles.
		if (projIndex < 3) {
			projIndex += 1;
		}
	}
}
