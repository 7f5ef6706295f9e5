/*
 * When a collider with the configured tag enters the trigger, gameplay is switched off and the
 * mission-complete object and camera are switched on. Ten seconds later the completion screen
 * appears and the next day level's flag is set in PlayerPrefs. The flag chosen depends on which of
 * level1 to level9 is active; when only level10 is active, no branch matches and no flag is set.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteColliderDay : MonoBehaviour {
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
			// The delay here is a fixed 10 seconds.
			StartCoroutine (MissionCompleteScreenActive (10f));
			
		}
	}
	IEnumerator MissionCompleteScreenActive(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		MissionCompleteScreen.SetActive (true);
		// Only the first active level is matched; with level2 active, "DayLevel3" becomes 1. Keys
		// that already hold a non-zero value are left as they are.
		if(level1.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel2")==0)
			{
				PlayerPrefs.SetInt("DayLevel2",1);
			}
			
		}
		else if(level2.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel3")==0)
			{
				PlayerPrefs.SetInt("DayLevel3",1);
			}
		}
		else if(level3.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel4")==0)
			{
				PlayerPrefs.SetInt("DayLevel4",1);
			}
		}
		else if(level4.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel5")==0)
			{
				PlayerPrefs.SetInt("DayLevel5",1);
			}
		}
		else if(level5.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel6")==0)
			{
				PlayerPrefs.SetInt("DayLevel6",1);
			}
		}
		else if(level6.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel7")==0)
			{
				PlayerPrefs.SetInt("DayLevel7",1);
			}
		}
		else if(level7.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel8")==0)
			{
				PlayerPrefs.SetInt("DayLevel8",1);
			}
		}
		else if(level8.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel9")==0)
			{
				PlayerPrefs.SetInt("DayLevel9",1);
			}
		}
		else if(level9.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("DayLevel10")==0)
			{
				PlayerPrefs.SetInt("DayLevel10",1);
			}
		}
	}
}
