using UnityEngine;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour {
	public GameObject loading, models;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Both scene loads land at 5.9 s, just before the 6 s hide, so the loading panel stays until
	/// the switch.
	/// </summary>
	public void back()
	{
		loading.SetActive (true);
		// Invoke uses scaled time, so a pause left on is ended here, or the switch never comes.
		Time.timeScale = 1;
		Invoke ("loadingdeactive", 6f);
		Invoke ("scene2", 5.9f);
		models.SetActive (false);
		
	}
	public void next()
	{
		loading.SetActive (true);
		Time.timeScale = 1;
		Invoke ("loadingdeactive", 6f);
		Invoke ("scene", 5.9f);
		models.SetActive (false);
	}
	
	
	public void scene()
	{
		SceneManager.LoadScene("LevelSelection");
		
	}
	
	public void loadingdeactive()
	{
		loading.SetActive (false);
	}
	public void scene2()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
