/*
 * Moves a rocket soldier toward a target every frame. After it touches a Target-tagged object, it
 * fires in a timed loop, and it dies after four "Bullet" collisions. The firing loop is a chain of
 * coroutines: fire for 1 second, hide the gun for 1.5 seconds, reload for 2 seconds, then check
 * again. Death plays the dying animation and blood, and 2 seconds later hides the soldier and adds
 * one kill and 22 points to the shared KillCount totals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;
public class RocketSoldierdie : MonoBehaviour {



	bool checksoilderdie;
	bool rocketFiring;
	public int RifelEnemy;
	private int health;
	public GameObject healthDisapper;
	public Image crrentHealthbar;
	public GameObject CompleteSoldier,Soldier,Blood,Fire;
	public Text countText;
	public Text scoreText;
	public Transform target;
	public float speed;
	public GameObject RocketSoilder,allactive,gunactive;
	public AudioClip RocketIncomingSound;
	public AudioClip RocketFireSound;
	public AudioClip RocketHitSound;
	float maxHitpoint =100f;
	// Use this for initialization
	void Start () {
		checksoilderdie = false;
		AudioSource.PlayClipAtPoint (RocketIncomingSound, transform.position);
		RifelEnemy =100;
		SetCountText ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		float step = speed * Time.deltaTime;
		// MoveTowards never overshoots, so the soldier stops on the target's position; at a speed
		// of 4 it covers 4 units per second.
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
	}
	void OnCollisionEnter(Collision collision) {
		// A contact with a Target-tagged object while alive starts the fire-reload loop, unless
		// one is running.
		if (collision.gameObject.tag == "Target" && !checksoilderdie && !rocketFiring) {
			ActiveRocketSolider();
		}
		if (collision.gameObject.tag == "Bullet") {
			// Starting from 100 at 25 per hit, the fourth bullet reaches exactly zero, the only
			// value that triggers death.
			RifelEnemy -= 25;
			if(RifelEnemy ==0)
			{
				// Setting this flag first keeps later Target contacts from starting a new firing
				// loop.
				checksoilderdie =true;
				healthDisapper.SetActive(false);
				Soldier.GetComponent<Animation>().Play("MRG_Daying_on_belt");
				Blood.gameObject.SetActive(true);
				StartCoroutine (SoldierDisappear());
				Fire.gameObject.SetActive(false);
				Debug.Log("Hit");
			}
			UpdateHealthbar ();
		}
	}
	IEnumerator SoldierDisappear()
	{
		yield return new WaitForSeconds (2f);
		CompleteSoldier.gameObject.SetActive(false);
		KillCount.kill++;
		KillCount.score = KillCount.score + 22;
		SetCountText ();
	}

	void SetCountText()
	{
		countText.text ="Count: "+KillCount.kill.ToString ();
		scoreText.text = "Score: "+KillCount.score.ToString ();
	}

	void UpdateHealthbar(){
		float ratio = RifelEnemy / maxHitpoint;
		crrentHealthbar.rectTransform.localScale = new Vector3 (ratio, 1, 1);
	}

	public void ActiveRocketSolider()
	{
		// rocketFiring also guards the loop: while RocketSoilder stays active it remains true and
		// blocks collisions from starting a second loop, and once it becomes false the chain ends
		// here.
		rocketFiring = RocketSoilder.activeInHierarchy;
		if (rocketFiring) {
			allactive.GetComponent<Animation>().Play("MRG_Fire_standing");
			//Firing
			gunactive.gameObject.SetActive(true);
			AudioSource.PlayClipAtPoint (RocketFireSound, transform.position);
			StartCoroutine (WaitForit (1f));
		}
	}
	IEnumerator WaitForit(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Debug.Log ("wait");
		AudioSource.PlayClipAtPoint (RocketHitSound, transform.position);
		gunactive.gameObject.SetActive(false);
		gunactive.gameObject.SetActive(false);
		StartCoroutine (RocketSoliderReload (1.5f));
		
	}
	IEnumerator RocketSoliderReload(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Debug.Log ("reload");
		allactive.GetComponent<Animation>().Play("MRG_Reload_standing");
		gunactive.gameObject.SetActive(true);
		// One full cycle takes 1 + 1.5 + 2 = 4.5 seconds before ActiveRocketSolider checks
		// RocketSoilder again.
		StartCoroutine (RocketSoliderFiring (2f));
	}
	IEnumerator RocketSoliderFiring(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		ActiveRocketSolider ();

	}
}
