// The host's part that Unity plays for these scripts, shared by the example and the tests: it builds
// scene objects from the classes of src/, wires their public fields as the Inspector would, delivers
// contacts as physics would, and runs frames at a fixed step without waiting in real time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Wiring
{
	public const float Step = 0.02f;

	/// <summary>Ends the scene before and starts an empty one, the clock at normal speed.</summary>
	public static void NewScene(string name)
	{
		SceneManager.LoadScene(name);
		Time.timeScale = 1;
	}

	public static T Make<T>(string name, params string[] on) where T : MonoBehaviour => (T)Make(typeof(T), name, on);

	/// <summary>
	/// An object named name holding the script, each public field of the script wired to an object of
	/// its own named after the field and holding what the field's type needs (a GameObject field's
	/// object holds an Animation, since scripts play animations on them). Field objects named in on
	/// start switched on, the others off, as enemies wait for the mission to switch them on.
	/// Numbers and strings are Inspector values that the caller sets.
	/// </summary>
	public static MonoBehaviour Make(Type type, string name, params string[] on)
	{
		MonoBehaviour script = (MonoBehaviour)Add(new GameObject(name), type);
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip(field.Name));
				continue;
			}
			if (!typeof(Object).IsAssignableFrom(field.FieldType)) continue;
			GameObject part = new GameObject(field.Name);
			part.SetActive(Array.IndexOf(on, field.Name) >= 0);
			if (field.FieldType == typeof(GameObject)) {
				part.AddComponent<Animation>();
				field.SetValue(script, part);
			} else field.SetValue(script, field.FieldType == typeof(Transform) ? part.transform : Add(part, field.FieldType));
		}
		return script;
	}

	static Component Add(GameObject owner, Type type) =>
		(Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(owner, null);

	/// <summary>Plays the game on for the given seconds of frames, calling eachFrame after each.</summary>
	public static void Run(float seconds, Action eachFrame = null)
	{
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--) {
			Engine.Frame(Step);
			eachFrame?.Invoke();
		}
	}

	/// <summary>An object with the tag enters target, as a trigger or a collision.</summary>
	public static void Hit(GameObject target, string tag, bool trigger = true)
	{
		GameObject other = new GameObject(tag) { tag = tag };
		if (trigger) target.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
		else target.SendMessage("OnCollisionEnter", new Collision(other));
	}

	/// <summary>The night level-select menu: ten level buttons, locked as the scene has them, and the "Fade" object.</summary>
	public static LevelSelectionManagerNight Menu()
	{
		NewScene("NightLevelSelection");
		GameObject fade = new GameObject("Fade");
		fade.AddComponent<Image>();
		fade.AddComponent<fadeing>();
		LevelSelectionManagerNight menu = Make<LevelSelectionManagerNight>("LevelSelectionManagerNight");
		foreach (GameObject level in Levels(menu)) {
			level.SetActive(true);
			level.AddComponent<Button>().interactable = false;
		}
		return menu;
	}

	public static List<GameObject> Levels(LevelSelectionManagerNight menu) => new List<GameObject> {
		menu.level1, menu.level2, menu.level3, menu.level4, menu.level5, menu.level6, menu.level7, menu.level8, menu.level9, menu.level10 };

	/// <summary>The numbers of the menu's levels whose buttons can be pressed.</summary>
	public static List<int> Playable(LevelSelectionManagerNight menu)
	{
		List<GameObject> levels = Levels(menu);
		return levels.FindAll(level => level.GetComponent<Button>().interactable).ConvertAll(level => levels.IndexOf(level) + 1);
	}
}
