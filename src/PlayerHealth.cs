/*
 * Lowers player health by 0.9 on each "emebullet" trigger hit and scales a health bar to match.
 * Once health is zero or less, Update flags game over and schedules Gameover. After 1.5 seconds,
 * Gameover hides the waypoints and cars, shows the game-over screen and freezes time through
 * _Pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	public GameObject wayPointDisable;
	public float Playerhealth;
	public Image crrentHealthbar;
	public GameObject Carsoff;
	private int health;
	bool GameOver;
	float maxHitpoint =100f;
	public GameObject GameOverScreen;

	// Use this for initialization
	void Start () {
        // The time scale must be 1 here, because Invoke runs on scaled time and the 1.5-second
        // game-over call would never fire while time is frozen.
        _Continue();

    }
	
	// Update is called once per frame
	void Update () {
		// The GameOver flag makes sure Gameover is scheduled only once. Starting from 100, the
		// 112th hit of 0.9 takes health below zero.
		if (!GameOver && Playerhealth <= 0) {
			GameOver = true;
			Invoke ("Gameover", 1.5f);
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.GetComponent<Collider> ().tag == "emebullet") {
			Playerhealth -= 0.9f;
			UpdateHealthbar();
		}
	}
	void Gameover()
	{
		StartCoroutine (WaitForIt (0f));
	}
	IEnumerator WaitForIt(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		wayPointDisable.SetActive (false);
		GameOverScreen.SetActive (true);
		Carsoff.gameObject.SetActive (false);
		_Pause ();
	}

	void UpdateHealthbar(){
		// For example, a health of 55.1 gives a ratio of 0.551 and a bar at about 55% width.
		float ratio = Playerhealth / maxHitpoint;
		crrentHealthbar.rectTransform.localScale = new Vector3 (ratio, 1, 1);
	}
    public void _Pause()
    {
        Time.timeScale = 0;
        PlayerPrefs.SetInt("pausemenu", 1);

    }
    public void _Continue()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("pausemenu", 0);

    }
}
