/*
 * Tracks an enemy tank's hit points, taking 2 for each trigger contact with a "Bullet"-tagged
 * collider and resizing a health bar to match. When health lands on exactly zero it kills the
 * linked soldier and swaps the tank mesh and AI for a wreck and a blast effect. Three seconds
 * later it hides the blast and adds one kill and 32 points to the shared KillCount totals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyTankHealth : MonoBehaviour {

	public int tankEnemy;
	private int health;
	public GameObject healthDisapper;
	public GameObject enemytankMeshDisapper;
	public GameObject rifelenemyDisapper;
	public GameObject enemyTankAi;
	public Image crrentHealthbar;
	public GameObject blashEffect;
	public GameObject junkTank;
	public Text countText;
	public Text scoreText;
	float maxHitpoint =100f;
	// Use this for initialization
	void Start () {
		tankEnemy =100;
		SetCountText ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.GetComponent<Collider>().tag == "Bullet") {
			// Starting from 100 at two per hit, the fiftieth bullet reaches exactly zero, which is
			// the only value that triggers destruction.
			tankEnemy -= 2;
			if(tankEnemy ==0)
			{
				rifelenemyDisapper.GetComponent<Soldierdie>().Enemeydie();
				healthDisapper.SetActive(false);
				enemytankMeshDisapper.SetActive(false);
				blashEffect.SetActive(true);
				junkTank.SetActive(true);
				enemyTankAi.SetActive(false);
				StartCoroutine (TankDisappear (3f));
			}
			UpdateHealthbar ();
		}
	}
	IEnumerator TankDisappear(float waitTime)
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
		scoreText.text = "Score: "+KillCount.score.ToString();
	}

	void UpdateHealthbar(){
		// Integer health over the float maximum gives a fraction; for example, 40 / 100f = 0.4
		// scales the bar to 40% width.
		float ratio = tankEnemy / maxHitpoint;
		crrentHealthbar.rectTransform.localScale = new Vector3 (ratio, 1, 1);
	}
}
