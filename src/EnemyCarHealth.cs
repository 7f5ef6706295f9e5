/*
 * Tracks an enemy car's hit points, taking 10 for each trigger contact with a "Bullet"-tagged
 * collider and resizing a health bar to match. When health lands on exactly zero it kills the
 * linked soldier and swaps the car mesh and AI for a wreck and a blast effect. Three seconds later
 * it hides the blast and adds one kill and 32 points to the shared KillCount totals shown in the
 * two texts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class EnemyCarHealth : MonoBehaviour {

	public int carEnemy;
	private int health;
	public GameObject healthDisapper;
	public GameObject enemycarMeshDisapper;
	public GameObject rifelenemyDisapper;
	public GameObject enemyCarAi;
	public Image crrentHealthbar;
	public GameObject blashEffect;
	public GameObject junkCar;
	public Text countText;
	public Text scoreText;
	float maxHitpoint =100f;
	// Use this for initialization
	void Start () {
		// Health starts at 100, so the tenth bullet hit brings it to exactly zero.
		carEnemy =100;
		SetCountText ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.GetComponent<Collider>().tag == "Bullet") {
			carEnemy -= 10;
			if(carEnemy ==0)
			{
				rifelenemyDisapper.GetComponent<Soldierdie>().Enemeydie();
				healthDisapper.SetActive(false);
				enemycarMeshDisapper.SetActive(false);
				blashEffect.SetActive(true);
				junkCar.SetActive(true);
				enemyCarAi.SetActive(false);
				StartCoroutine (CarDisappear (3f));
			}
			UpdateHealthbar ();
		}
	}
	IEnumerator CarDisappear(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		blashEffect.SetActive (false);
		KillCount.kill++;
		KillCount.score = KillCount.score + 32;
		SetCountText ();

	}


	void SetCountText()
	{
		countText.text ="Count: "+KillCount.kill.ToString ();
		scoreText.text = "Score: "+KillCount.score.ToString ();

	}
	void UpdateHealthbar(){
		// Integer health divided by the float maximum gives a fraction; for example, 70 / 100f =
		// 0.7 scales the bar to 70% of its width.
		float ratio = carEnemy / maxHitpoint;
		crrentHealthbar.rectTransform.localScale = new Vector3 (ratio, 1, 1);
	}
}
