using UnityEngine;
public class GamePlay : MonoBehaviour {
	public GameObject _Pause_Screen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Time.timeScale 0 freezes physics, time-scaled coroutine waits and Invoke calls until
	/// _Continue sets it back to 1.
	/// </summary>
	public void _Pause()
	{
		Time.timeScale = 0;
		// The "pausemenu" key records the pause state in PlayerPrefs for other scripts to read.
		PlayerPrefs.SetInt ("pausemenu", 1);

		_Pause_Screen.SetActive (true);
	}
	public void _Continue()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("pausemenu",0);

		_Pause_Screen.SetActive (false);
	}

}
