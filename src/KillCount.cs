using UnityEngine;

/// <summary>
/// The counters are static, so they are shared by every enemy script and persist across scene
/// loads.
/// </summary>
public class KillCount : MonoBehaviour {
	public static int kill=0;
	public static int score;
	public static int totalKillCount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
