/*
 * Shows the firing button that belongs to whichever level object is active. Start hides all ten
 * buttons. Each frame, Update checks Level1 through Level10 in order and switches on the button
 * for the first level that is active in the hierarchy. Buttons are only ever switched on here, so
 * a button stays visible once its level has been active.
 */
using UnityEngine;

public class FiringButtonCheck : MonoBehaviour {

	public GameObject Level1,Level2,Level3,Level4,Level5,Level6,Level7,Level8,Level9,Level10;
	public GameObject FiringButtonLevel1,FiringButtonLevel2,FiringButtonLevel3,FiringButtonLevel4,FiringButtonLevel5,FiringButtonLevel6,FiringButtonLevel7,FiringButtonLevel8,FiringButtonLevel9,FiringButtonLevel10;
	// Use this for initialization
	void Start () {
		FiringButtonLevel1.SetActive (false);
		FiringButtonLevel2.SetActive (false);
		FiringButtonLevel3.SetActive (false);
		FiringButtonLevel4.SetActive (false);
		FiringButtonLevel5.SetActive (false);
		FiringButtonLevel6.SetActive (false);
		FiringButtonLevel7.SetActive (false);
		FiringButtonLevel8.SetActive (false);
		FiringButtonLevel9.SetActive (false);
		FiringButtonLevel10.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Because of the else-if chain, only the lowest-numbered active level is matched: if
		// Level1 and Level3 were both active, only FiringButtonLevel1 would be enabled that frame.
		if (Level1.activeInHierarchy) {
			FiringButtonLevel1.SetActive (true);
		} else if (Level2.activeInHierarchy) {
			FiringButtonLevel2.SetActive (true);
		} else if (Level3.activeInHierarchy) {
			FiringButtonLevel3.SetActive (true);
		} else if (Level4.activeInHierarchy) {
			FiringButtonLevel4.SetActive (true);
		} else if (Level5.activeInHierarchy) {
			FiringButtonLevel5.SetActive (true);
		} else if (Level6.activeInHierarchy) {
			FiringButtonLevel6.SetActive (true);
		} else if (Level7.activeInHierarchy) {
			FiringButtonLevel7.SetActive (true);
		} else if (Level8.activeInHierarchy) {
			FiringButtonLevel8.SetActive (true);
		} else if (Level9.activeInHierarchy) {
			FiringButtonLevel9.SetActive (true);
		} else if (Level10.activeInHierarchy) {
			FiringButtonLevel10.SetActive (true);
		} 
	}
}
