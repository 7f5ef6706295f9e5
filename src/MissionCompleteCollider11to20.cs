/*
 * When a collider with the configured tag enters the trigger, gameplay is switched off and the
 * mission-complete object and camera are switched on. After waitTime seconds the completion screen
 * appears and the next level's unlock flag is written to PlayerPrefs. The flag chosen depends on
 * which of level11 to level19 is active; when only level20 is active, no branch matches and no
 * flag is written.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteCollider11to20 : MonoBehaviour {
	public string colliderTag;
	public GameObject gamePlayObject,level11,level12,level13,level14,level15,level16,level17,level18,level19,level20;
	public int waitTime;
	public GameObject missionCompleteObject,missionCompleteCamera,MissionCompleteScreen;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.GetComponent<Collider>().tag ==colliderTag) {
			gamePlayObject.SetActive (false);
			missionCompleteObject.SetActive (true);
			missionCompleteCamera.SetActive (true);
			// The integer waitTime is passed as the float delay, so the screen appears a whole
			// number of seconds later.
			StartCoroutine (MissionCompleteScreenActive (waitTime));
			
		}
	}
	IEnumerator MissionCompleteScreenActive(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		MissionCompleteScreen.SetActive (true);
		// Only the first active level in the chain counts; with level13 active, "Level14" is set
		// to 1. A stored value other than 0 is left unchanged, so an existing unlock is never
		// rewritten.
		if(level11.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level12")==0)
			{
				PlayerPrefs.SetInt("Level12",1);
			}

		}
		else if(level12.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level13")==0)
			{
				PlayerPrefs.SetInt("Level13",1);
			}
		}
		else if(level13.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level14")==0)
			{
				PlayerPrefs.SetInt("Level14",1);
			}
		}
		else if(level14.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level15")==0)
			{
				PlayerPrefs.SetInt("Level15",1);
			}
		}
		else if(level15.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level16")==0)
			{
				PlayerPrefs.SetInt("Level16",1);
			}
		}
		else if(level16.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level17")==0)
			{
				PlayerPrefs.SetInt("Level17",1);
			}
		}
		else if(level17.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level18")==0)
			{
				PlayerPrefs.SetInt("Level18",1);
			}
		}
		else if(level18.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level19")==0)
			{
				PlayerPrefs.SetInt("Level19",1);
			}
		}
		else if(level19.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level20")==0)
			{
				PlayerPrefs.SetInt("Level20",1);
			}
		}
	}

}
