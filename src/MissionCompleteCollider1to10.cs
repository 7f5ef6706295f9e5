/*
 * When a collider with the configured tag enters the trigger, gameplay is switched off and the
 * mission-complete object and camera are switched on. After waitTime seconds the completion screen
 * appears and the next level's unlock flag is written to PlayerPrefs. The flag chosen depends on
 * which of level1 to level9 is active; level0 is not checked.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteCollider1to10 : MonoBehaviour {
	public string colliderTag;
	public GameObject gamePlayObject,level1,level2,level3,level4,level5,level6,level7,level8,level9,level0;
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
			// The integer waitTime becomes the float delay, so a value of 3 shows the screen three
			// seconds after the trigger.
			StartCoroutine (MissionCompleteScreenActive (waitTime));
			
		}
	}
	IEnumerator MissionCompleteScreenActive(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		MissionCompleteScreen.SetActive (true);
		// The first active level wins; with level4 active, "Level5" is set to 1. Keys already
		// holding a non-zero value are left unchanged.
		if(level1.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level2")==0)
			{
				PlayerPrefs.SetInt("Level2",1);
			}

		}
		else if(level2.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level3")==0)
			{
				PlayerPrefs.SetInt("Level3",1);
			}
		}
		else if(level3.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level4")==0)
			{
				PlayerPrefs.SetInt("Level4",1);
			}
		}
		else if(level4.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level5")==0)
			{
				PlayerPrefs.SetInt("Level5",1);
			}
		}
		else if(level5.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level6")==0)
			{
				PlayerPrefs.SetInt("Level6",1);
			}
		}
		else if(level6.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level7")==0)
			{
				PlayerPrefs.SetInt("Level7",1);
			}
		}
		else if(level7.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level8")==0)
			{
				PlayerPrefs.SetInt("Level8",1);
			}
		}
		else if(level8.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level9")==0)
			{
				PlayerPrefs.SetInt("Level9",1);
			}
		}
		else if(level9.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("Level10")==0)
			{
				PlayerPrefs.SetInt("Level10",1);
			}
		}
	}

}
