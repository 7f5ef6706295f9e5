// The example plays Unity's part for the night flow: it builds each scene from the real classes of
// src/ (through Wiring), sends what a player and physics would, runs frames and prints, with the
// game time since the scene began, each value that the scripts change.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Mimics what a player and physics do in the night menu and the first night mission, and prints
/// the time and new value of each watched value whenever it changes.
/// </summary>
static class Program
{
	/// <summary>
	/// The readers of the current scene, checked in order after every frame and every Press, so a
	/// scene's changes print in the order they were watched.
	/// </summary>
	static List<(string label, Func<string> read)> watched = new List<(string, Func<string>)>();
	/// <summary>
	/// The last printed text of each label, which holds the value to compare against. Begin does
	/// not clear it, but Watch overwrites it, so a label reused in a later scene starts from its
	/// new value.
	/// </summary>
	static Dictionary<string, string> shown = new Dictionary<string, string>();
	/// <summary>
	/// Time.time when the current scene began. Say prints times from here, so each scene's lines
	/// start near 0.
	/// </summary>
	static float sceneStart;

	static void Main()
	{
		Console.WriteLine("== The night level-select menu");
		LevelSelectionManagerNight menu = Wiring.Menu();
		// Begin comes after Wiring.Menu, so the menu's own first frames count from 0.
		Begin();
		// Two seconds is 100 frames of Wiring.Step, so the menu's fade has time to run.
		Play(2);
		Say("playable levels: " + string.Join(", ", Wiring.Playable(menu)));
		Watch("\"Levelnumber\"", () => PlayerPrefs.GetInt("Levelnumber").ToString());
		Watch("scene", () => SceneManager.GetActiveScene().name);
		Image fade = GameObject.Find("Fade").GetComponent<Image>();
		// The label is built before Press runs level_start, so it shows the fade alpha from before
		// the press.
		Press("press level 1, fade alpha " + fade.color.a.ToString("F2"), () => menu.level_start(1));
		Play(1);
		Say("fade alpha " + fade.color.a.ToString("F2"));
		Play(1.5f);

		Console.WriteLine("== Night mission 1");
		// Loading the scene ends the menu's objects. Begin then drops the menu's watchers, which
		// still point at those objects.
		Wiring.NewScene("NightMission1");
		Begin();
		Level1 level = Wiring.Make<Level1>("Level1");
		FiringButtonCheck buttons = Wiring.Make<FiringButtonCheck>("FiringButtonCheck");
		// Make gave this field an empty object of its own. Pointing it at the real level lets the
		// button check see Level1 as active.
		buttons.Level1 = level.gameObject;
		GamePlay gamePlay = Wiring.Make<GamePlay>("GamePlay");
		// The two named fields start switched on, as in the player's scene. Every other part of
		// the player starts off.
		PlayerHealth player = Wiring.Make<PlayerHealth>("Player", "wayPointDisable", "Carsoff");
		player.Playerhealth = 100;
		player.gameObject.tag = "Player";
		// These names match the objects the gun test makes to catch the firing animation and
		// sound.
		new GameObject("FPS_m16_01").AddComponent<Animation>();
		new GameObject("PlayerGunSound").AddComponent<AudioSource>();
		PersonGunFiring gun = Wiring.Make<PersonGunFiring>("PersonGunFiring", "BulletPrefab");
		// The gun's button is put on the level-1 firing button object, so locking the gun acts on
		// the button that FiringButtonCheck shows.
		gun.firingbutton = buttons.FiringButtonLevel1.AddComponent<Button>();
		EnemyCarHealth car = Wiring.Make<EnemyCarHealth>("EnemyCar", "healthDisapper", "enemycarMeshDisapper", "enemyCarAi");
		car.rifelenemyDisapper = Wiring.Make<Soldierdie>("CarRider", "healthDisapper", "CompleteSoldier", "Soldier").gameObject;
		RocketSoldierdie rocket = Wiring.Make<RocketSoldierdie>("rocketsolider1", "healthDisapper", "Fire");
		rocket.gameObject.SetActive(false);
		// Both fields point at the soldier's own object. Its moving and hiding then show in the
		// "rocket soldier" line.
		rocket.CompleteSoldier = rocket.RocketSoilder = rocket.gameObject;
		level.rocketsolider1 = rocket.gameObject;
		rocket.speed = 2;
		// The "rocket soldier" watcher reports "at its target" only when z is exactly 10.
		// MoveTowards lands on the target exactly, not near it.
		rocket.target.position = new Vector3(0, 0, 10);
		// The rocket soldier writes to the car's two texts, so both kills add up on one count and
		// one score.
		rocket.countText = car.countText;
		rocket.scoreText = car.scoreText;
		MissionCompleteColliderNight complete = Wiring.Make<MissionCompleteColliderNight>("MissionComplete", "gamePlayObject");
		complete.gamePlayObject = gamePlay.gameObject;
		complete.level1 = level.gameObject;
		complete.colliderTag = player.gameObject.tag;

		// Each GameObject field of Level1 is watched, except MissionCompleteScreen, which has a
		// watcher of its own below. The part is declared inside the loop, so each lambda reads its
		// own object.
		foreach (FieldInfo field in typeof(Level1).GetFields())
			if (field.FieldType == typeof(GameObject) && field.Name != "MissionCompleteScreen") {
				GameObject part = (GameObject)field.GetValue(level);
				Watch(field.Name, () => part.activeSelf ? "on" : "off");
			}
		Watch("firing button", () => buttons.FiringButtonLevel1.activeSelf ? "shown" : "hidden");
		Watch("car health bar", () => car.crrentHealthbar.rectTransform.localScale.x.ToString("F1"));
		Watch("car", () => car.junkCar.activeSelf ? "junk" : "driving");
		Watch("rocket soldier", () => !rocket.gameObject.activeSelf ? "hidden" : rocket.transform.position.z == 10 ? "at its target" : "moving");
		Watch("rocket", () => rocket.gunactive.activeSelf ? "on" : "off");
		Watch("count text", () => car.countText.text);
		Watch("score text", () => car.scoreText.text);
		Watch("gameplay", () => gamePlay.gameObject.activeSelf ? "on" : "off");
		Watch("complete camera", () => complete.missionCompleteCamera.activeSelf ? "on" : "off");
		Watch("complete screen", () => complete.MissionCompleteScreen.activeSelf ? "on" : "off");
		Watch("\"NightLevel2\"", () => PlayerPrefs.GetInt("NightLevel2").ToString());

		Play(4);
		Press("hold fire", gun.Firingup);
		Play(0.2f);
		// Release is not wrapped in Press. The spawned bullets are reported by the Say line that
		// follows it.
		gun.Firingdown();
		// Find returns the first active clone, which is the earliest one fired.
		Rigidbody bullet = GameObject.Find("BulletPrefab(Clone)").GetComponent<Rigidbody>();
		Say("fire released: " + gun.gunMagzine + " bullets spawned, the first pushed by " + bullet.GetAccumulatedForce());
		// Ten bullets are what the car takes to die, per its test.
		Press("10 bullets hit the car", () => { for (int i = 0; i < 10; i++) Wiring.Hit(car.gameObject, "Bullet"); });
		Play(20);
		// The third argument, false, delivers the contact as OnCollisionEnter instead of
		// OnTriggerEnter.
		Press("the rocket soldier touches its target", () => Wiring.Hit(rocket.gameObject, "Target", false));
		Play(5);
		Press("4 bullets hit the rocket soldier", () => { for (int i = 0; i < 4; i++) Wiring.Hit(rocket.gameObject, "Bullet", false); });
		Play(39);
		Press("the player enters the mission-complete trigger", () => Wiring.Hit(complete.gameObject, player.gameObject.tag));
		Play(10.5f);

		Console.WriteLine("== Back in the menu");
		// PlayerPrefs live for the whole process, so a key set in the mission is still there for
		// the new menu.
		menu = Wiring.Menu();
		Begin();
		// A single frame is enough for the menu's Start to read the keys before Playable is
		// printed.
		Play(Wiring.Step);
		Say("playable levels: " + string.Join(", ", Wiring.Playable(menu)));
	}

	static void Begin()
	{
		// The old readers point at objects of the ended scene, so they are dropped rather than
		// read again.
		watched.Clear();
		sceneStart = Time.time;
	}

	static void Watch(string label, Func<string> read)
	{
		watched.Add((label, read));
		// The first value is stored, not printed. Only changes from here on produce lines.
		shown[label] = read();
	}

	static void Play(float seconds)
	{
		// Frames are whole steps. For example, Play(1.5f) runs Math.Round(1.5 / 0.02) = 75 frames,
		// and Report runs after each of them.
		Wiring.Run(seconds, Report);
	}

	/// <summary>The input a player or physics gives between frames, and what it changes at once.</summary>
	static void Press(string what, Action input)
	{
		// The action is announced first, so the changes it causes print under it, at the same
		// time.
		Say(what);
		input();
		Report();
	}

	static void Report()
	{
		foreach ((string label, Func<string> read) in watched) {
			string value = read();
			// Only a changed value prints, and the assignment records it as the new baseline in
			// the same step.
			if (value != shown[label]) Say(label + ": " + (shown[label] = value));
		}
	}

	static void Say(string what)
	{
		// The time is right-aligned in 7 characters with two decimals. For example, 2 s after
		// Begin prints "   2.00s".
		Console.WriteLine($"{Time.time - sceneStart,7:F2}s  {what}");
	}
}
