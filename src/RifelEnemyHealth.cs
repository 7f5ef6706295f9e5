using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RifelEnemyHealth : MonoBehaviour {

	public int RifelEnemy;
	private int health;
	public Image crrentHealthbar;
	float maxHitpoint =100f;
	// Use this for initialization
	void Start () {
		RifelEnemy =100;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "sidefense" && RifelEnemy > 0) {
			// Four hits of 25 bring 100 to exactly 0; further hits take nothing.
			RifelEnemy -= 25;
			if(RifelEnemy ==0)
			{
				Gameover();
			}
			UpdateHealthbar ();
		}
	}
	/// <summary>
	/// The coroutine only waits and does nothing after the wait.
	/// </summary>
	void Gameover()
	{
		StartCoroutine (WaitForIt (1f));
	}
	IEnumerator WaitForIt(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);


	}
	void UpdateHealthbar(){
		float ratio = RifelEnemy / maxHitpoint;
		crrentHealthbar.rectTransform.localScale = new Vector3 (ratio, 1, 1);
	}
}
