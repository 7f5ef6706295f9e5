using UnityEngine;

public class LookAt : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns every frame to face target, so target must be assigned or this call throws.
		transform.LookAt(target);
	}
}
