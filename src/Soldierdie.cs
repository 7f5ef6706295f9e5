using UnityEngine;
using System.Collections;

/// <summary>
/// The rifle soldier that rides an enemy car or tank. The vehicle calls Enemeydie when it is
/// destroyed and credits the kill and score itself, so this only plays the death.
/// </summary>
public class Soldierdie : MonoBehaviour {

	public GameObject healthDisapper;
	public GameObject CompleteSoldier,Soldier,Blood;

	public void Enemeydie()
	{
		healthDisapper.SetActive(false);
		Soldier.GetComponent<Animation>().Play("MRG_Daying_on_belt");
		Blood.gameObject.SetActive(true);
		StartCoroutine (SoldierDisappear());
	}
	IEnumerator SoldierDisappear()
	{
		// As for the rocket soldier, the dying animation plays for 2 s before the soldier is hidden.
		yield return new WaitForSeconds (2f);
		CompleteSoldier.gameObject.SetActive(false);
	}
}
