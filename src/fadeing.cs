using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the "Fade" object, which holds an Image over the whole screen. A scene starts black and
/// fades in; beginfade(1) fades out to black before a scene change.
/// </summary>
public class fadeing : MonoBehaviour {

	public float fadeSpeed = 0.8f;
	Image fadeImage;
	float alpha = 1.0f;
	int fadeDir = -1;

	void Start () {
		fadeImage = GetComponent<Image> ();
	}

	void Update () {
		alpha = Mathf.Clamp01 (alpha + fadeDir * fadeSpeed * Time.deltaTime);
		Color color = fadeImage.color;
		color.a = alpha;
		fadeImage.color = color;
	}
	/// <summary>
	/// 1 fades out to black, -1 fades in. Returns the seconds a whole fade takes.
	/// </summary>
	public float beginfade (int direction) {
		fadeDir = direction;
		return 1 / fadeSpeed;
	}
}
