/*
 * When a collider with the configured tag enters the trigger, gameplay is switched off and the
 * mission-complete object and camera are switched on. Ten seconds later the completion screen
 * appears and the next night level's flag is set in PlayerPrefs. The flag chosen depends on which
 * of level1 to level9 is active; when only level10 is active, no branch matches and nothing is
 * written.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteColliderNight : MonoBehaviour {
	public string colliderTag;
	public GameObject gamePlayObject,level1,level2,level3,level4,level5,level6,level7,level8,level9,level10;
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
			// The delay is a fixed 10 seconds.
			StartCoroutine (MissionCompleteScreenActive (10f));
			
		}
	}
	IEnumerator MissionCompleteScreenActive(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		MissionCompleteScreen.SetActive (true);
		// The chain stops at the first active level; with level6 active, "NightLevel7" is set to
		// 1. A key that already holds a non-zero value keeps it.
		if(level1.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel2")==0)
			{
				PlayerPrefs.SetInt("NightLevel2",1);
			}

		}
		else if(level2.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel3")==0)
			{
				PlayerPrefs.SetInt("NightLevel3",1);
			}
		}
		else if(level3.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel4")==0)
			{
				PlayerPrefs.SetInt("NightLevel4",1);
			}
		}
		else if(level4.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel5")==0)
			{
				PlayerPrefs.SetInt("NightLevel5",1);
			}
		}
		else if(level5.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel6")==0)
			{
				PlayerPrefs.SetInt("NightLevel6",1);
			}
		}
		else if(level6.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel7")==0)
			{
				PlayerPrefs.SetInt("NightLevel7",1);
			}
		}
		else if(level7.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel8")==0)
			{
				PlayerPrefs.SetInt("NightLevel8",1);
			}
		}
		else if(level8.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel9")==0)
			{
				PlayerPrefs.SetInt("NightLevel9",1);
			}
		}
		else if(level9.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("NightLevel10")==0)
			{
				PlayerPrefs.SetInt("NightLevel10",1);
			}
		}
	}

}
