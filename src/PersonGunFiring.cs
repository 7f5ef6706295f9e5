/*
 * Fires rigidbody bullets from barrelEnd every frame while the fire button is held. Firingup and
 * Firingdown toggle gunFiring along with the gun animation and the gun sound, both found by object
 * name. Each shot adds one to gunMagzine, and reloading handles the lockout, which a 3-second
 * coroutine later ends by resetting the count and re-enabling the button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PersonGunFiring : MonoBehaviour {
	public int gunMagzine;
	public Button firingbutton;
	bool gunFiring;
	public Rigidbody BulletPrefab;
	public Transform barrelEnd;
	public AudioClip gunSound;
	public Transform firebarrelEnd;

	// Use this for initialization
	void Start () {
		GameObject.Find ("FPS_m16_01").GetComponent<Animation> ().Stop ();
	}
	
	// Update is called once per frame
	void Update () {
		if (gunFiring) {
			// The gun fires one shot per frame, so the rate of fire follows the frame rate.
			GunFire ();
		}
	}
	public void GunFire()
	{
		Rigidbody bulletInstance= Instantiate(BulletPrefab,barrelEnd.position,barrelEnd.rotation);
		// The force along barrelEnd's forward axis is applied once, at spawn, to launch the
		// bullet.
		bulletInstance.AddForce(barrelEnd.forward*5000f);
		AudioSource.PlayClipAtPoint (gunSound, transform.position);
		gunMagzine++;
		reloading ();
	}
	public void reloading()
	{
		// Past 50 shots firing stops and the button is disabled for 3 s.
		if (gunMagzine > 50) {
			firingbutton.interactable =false;
			Firingdown ();
			StartCoroutine (WaitForIt (3f));
		}
	}
	IEnumerator WaitForIt(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		// After the reset, 50 more shots are allowed, and the 51st pushes the count past 50 and
		// starts the next lockout.
		gunMagzine = 0;
		firingbutton.interactable =true;


	}
	public void Firingup()
	{
		GameObject.Find ("FPS_m16_01").GetComponent<Animation> ().Play ();
		gunFiring = true;
		GameObject.Find ("PlayerGunSound").GetComponent<AudioSource> ().Play ();
	}
	public void Firingdown()
	{
		GameObject.Find ("FPS_m16_01").GetComponent<Animation> ().Stop ();
		gunFiring = false;
		GameObject.Find ("PlayerGunSound").GetComponent<AudioSource> ().Stop ();
	}
}
