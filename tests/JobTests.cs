// One test for each job of ../shared/JOBS.md, through the scripts of src/ as a scene joins them (see
// example/Wiring.cs), then the rules that the jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static and shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The constructor runs before each test, so every test starts in an empty scene with cleared keys
/// and zeroed kill and score counters.
/// </summary>
public class JobTests
{
	/// <summary>
	/// One frame of the host loop is 0.02 s. Running Frame once gives each new script its Start and
	/// first Update.
	/// </summary>
	const float Frame = Wiring.Step;

	public JobTests()
	{
		// Loading a scene ends the last test's objects and routines and sets timeScale back to 1.
		// A test that paused therefore leaves nothing behind.
		Wiring.NewScene("Test");
		PlayerPrefs.DeleteAll();
		KillCount.kill = KillCount.score = 0;
	}

	/// <summary>
	/// Reads a public field by name through reflection. A missing field throws, so a misspelled
	/// name fails the test.
	/// </summary>
	static GameObject Field(object script, string name) => (GameObject)script.GetType().GetField(name).GetValue(script);
	/// <summary>
	/// A health bar's fill is its x scale. For example, 0.75 means three quarters of full health.
	/// </summary>
	static float Bar(Image bar) => bar.rectTransform.localScale.x;
	static string Scene() => SceneManager.GetActiveScene().name;

	static void Near(Vector3 expected, Vector3 actual)
	{
		// Each axis is compared to 3 decimal places, which absorbs float rounding from the steps
		// and the trigonometry.
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Theory]
	[InlineData(typeof(Level1))]
	[InlineData(typeof(Level2))]
	[InlineData(typeof(Level3))]
	[InlineData(typeof(Level4))]
	[InlineData(typeof(Level5))]
	[InlineData(typeof(Level6))]
	[InlineData(typeof(Level7))]
	[InlineData(typeof(Level8))]
	[InlineData(typeof(Level10))]
	public void Mission_counts_down_then_switches_on_every_enemy_of_its_waves(Type type)
	{
		// Setting the counter to 5 first shows that the level's Start resets it to 0.
		KillCount.kill = 5;
		MonoBehaviour level = Wiring.Make(type, type.Name);
		GameObject[] digits = { Field(level, "countDownTimer3"), Field(level, "countDownTimer2"), Field(level, "countDownTimer1") };
		Wiring.Run(Frame);
		Assert.Equal(0, KillCount.kill);
		// Assert.Same requires the very clip object of the level's field to be played at a point,
		// not just a clip with the same name.
		Assert.Same(type.GetField("CountDownTimerGo").GetValue(level), GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
		// The digits 3, 2 and 1 each show alone for one second, in that order.
		foreach (bool[] shown in new[] { new[] { true, false, false }, new[] { false, true, false }, new[] { false, false, true } }) {
			Assert.Equal(shown, digits.Select(digit => digit.activeSelf));
			Wiring.Run(1);
		}
		Assert.DoesNotContain(digits, digit => digit.activeSelf);
		// 120 s is past the last wave of every level listed.
		Wiring.Run(120);
		// rocketsolider4, a field from Level5 on, is one that no chain or timer switches on.
		foreach (FieldInfo field in type.GetFields())
			if (Regex.IsMatch(field.Name, @"^(solider|rocketsolider[1-3]|enemyCar|enemyMovingCar|enemyTank)\d*$"))
				Assert.True(Field(level, field.Name).activeSelf, field.Name);
		Assert.True(Field(level, "enemyTropsCommingSoundEffect").activeSelf);
		// The backup cue went off 9 s after its soldier came and stays off, paused too.
		Time.timeScale = 0;
		Wiring.Run(Frame);
		Assert.False(Field(level, "backupSoundEffect").activeSelf);
	}

	[Fact]
	public void Level1_switches_on_each_enemy_and_cue_at_its_time()
	{
		Level1 level = Wiring.Make<Level1>("Level1");
		Wiring.Run(Frame);
		// Times are counted from the end of the first frame, when Start has run.
		float start = Time.time;
		var times = new Dictionary<string, float> { ["solider1"] = 18, ["enemyTropsCommingSoundEffect"] = 18, ["solider2"] = 22,
			["rocketsolider1"] = 24, ["solider3"] = 24, ["solider4"] = 44, ["backupSoundEffect"] = 44, ["solider5"] = 44,
			["rocketsolider2"] = 47, ["solider6"] = 57, ["rocketsolider3"] = 59, ["solider7"] = 67 };
		var seen = new Dictionary<string, float>();
		// Only the first frame at which each part is seen on is recorded.
		Wiring.Run(68, () => {
			foreach (string name in times.Keys)
				if (!seen.ContainsKey(name) && Field(level, name).activeSelf) seen[name] = Time.time - start;
		});
		foreach (string name in times.Keys)
			Assert.InRange(seen[name], times[name] - 0.001f, times[name] + 0.05f);
	}

	[Fact]
	public void Gun_fires_a_pushed_bullet_each_frame_held_and_stops_locking_its_button_for_3_s_past_50_shots()
	{
		Animation animation = new GameObject("FPS_m16_01").AddComponent<Animation>();
		AudioSource sound = new GameObject("PlayerGunSound").AddComponent<AudioSource>();
		PersonGunFiring gun = Wiring.Make<PersonGunFiring>("gun", "BulletPrefab");
		gun.barrelEnd.position = new Vector3(1, 2, 3);
		// This faces the barrel along +x. The expected force (5000, 0, 0) is therefore a push of
		// 5000 along the barrel's forward.
		gun.barrelEnd.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		Wiring.Run(Frame);
		gun.Firingup();
		Assert.True(animation.isPlaying && sound.isPlaying);
		Wiring.Run(Frame);
		Rigidbody bullet = GameObject.Find("BulletPrefab(Clone)").GetComponent<Rigidbody>();
		Near(new Vector3(1, 2, 3), bullet.transform.position);
		Near(new Vector3(5000, 0, 0), bullet.GetAccumulatedForce());
		// One bullet spawns per frame held. After the first frame and 49 more, 50 have been fired,
		// and the button is still usable.
		Wiring.Run(49 * Frame);
		Assert.Equal(50, gun.gunMagzine);
		Assert.True(gun.firingbutton.interactable);
		// The 51st frame locks the button.
		Wiring.Run(Frame);
		Assert.False(gun.firingbutton.interactable);
		// A second later, the count stays at 51, and the animation and sound have stopped.
		Wiring.Run(1);
		Assert.Equal(51, gun.gunMagzine);
		Assert.False(animation.isPlaying || sound.isPlaying);
		// Three seconds after the lock, the count is back to 0 and the button works again.
		Wiring.Run(2);
		Assert.Equal(0, gun.gunMagzine);
		Assert.True(gun.firingbutton.interactable);
	}

	[Fact]
	public void Firing_button_of_the_first_active_level_alone_shows()
	{
		string[] buttons = Enumerable.Range(1, 10).Select(i => "FiringButtonLevel" + i).ToArray();
		// Only levels 3 and 5 are switched on. Level 3 is the first active one, so its button
		// alone shows.
		FiringButtonCheck check = Wiring.Make<FiringButtonCheck>("check", buttons.Concat(new[] { "Level3", "Level5" }).ToArray());
		Wiring.Run(Frame);
		Assert.Equal(new[] { "FiringButtonLevel3" }, buttons.Where(button => Field(check, button).activeSelf));
	}

	static (EnemyCarHealth, Soldierdie) Car()
	{
		// The named parts start on. Among others, the rider's Soldier and Blood start off until
		// its death switches Blood on.
		EnemyCarHealth car = Wiring.Make<EnemyCarHealth>("car", "healthDisapper", "enemycarMeshDisapper", "enemyCarAi");
		Soldierdie rider = Wiring.Make<Soldierdie>("rider", "healthDisapper", "CompleteSoldier");
		car.rifelenemyDisapper = rider.gameObject;
		Wiring.Run(Frame);
		return (car, rider);
	}

	[Fact]
	public void Car_dies_on_the_tenth_bullet_with_its_rider_and_credits_32_after_3_s()
	{
		(EnemyCarHealth car, Soldierdie rider) = Car();
		Wiring.Hit(car.gameObject, "Bullet");
		// One bullet leaves 0.9 of the bar, so each bullet costs a tenth and the tenth bullet
		// kills.
		Assert.Equal(0.9f, Bar(car.crrentHealthbar), 3);
		for (int i = 0; i < 9; i++) Wiring.Hit(car.gameObject, "Bullet");
		Assert.False(car.healthDisapper.activeSelf || car.enemycarMeshDisapper.activeSelf || car.enemyCarAi.activeSelf);
		Assert.True(car.blashEffect.activeSelf && car.junkCar.activeSelf);
		Assert.False(rider.healthDisapper.activeSelf);
		Assert.True(rider.Soldier.GetComponent<Animation>().IsPlaying("MRG_Daying_on_belt") && rider.Blood.activeSelf);
		// After 2 s the rider is hidden, but nothing is credited yet. The kill and score of 32
		// arrive at 3 s, when the blast also goes off.
		Wiring.Run(2);
		Assert.False(rider.CompleteSoldier.activeSelf);
		Assert.Equal(0, KillCount.kill);
		Wiring.Run(1);
		Assert.False(car.blashEffect.activeSelf);
		Assert.Equal((1, 32), (KillCount.kill, KillCount.score));
		Assert.Equal(("Count: 1", "Score: 32"), (car.countText.text, car.scoreText.text));
	}

	[Fact]
	public void Tank_takes_2_a_bullet_and_dies_on_the_fiftieth()
	{
		EnemyTankHealth tank = Wiring.Make<EnemyTankHealth>("tank", "healthDisapper", "enemytankMeshDisapper", "enemyTankAi");
		Soldierdie rider = Wiring.Make<Soldierdie>("rider", "healthDisapper");
		tank.rifelenemyDisapper = rider.gameObject;
		Wiring.Run(Frame);
		for (int i = 0; i < 49; i++) Wiring.Hit(tank.gameObject, "Bullet");
		// 49 bullets leave 0.02 of the bar, so each bullet costs 2 of 100 and the fiftieth kills.
		Assert.Equal(0.02f, Bar(tank.crrentHealthbar), 3);
		Assert.False(tank.junkTank.activeSelf);
		Wiring.Hit(tank.gameObject, "Bullet");
		Assert.False(tank.healthDisapper.activeSelf || tank.enemytankMeshDisapper.activeSelf || tank.enemyTankAi.activeSelf || rider.healthDisapper.activeSelf);
		Assert.True(tank.blashEffect.activeSelf && tank.junkTank.activeSelf);
		Wiring.Run(3);
		Assert.False(tank.blashEffect.activeSelf);
		Assert.Equal(("Count: 1", "Score: 32"), (tank.countText.text, tank.scoreText.text));
	}

	static RocketSoldierdie Rocket()
	{
		RocketSoldierdie rocket = Wiring.Make<RocketSoldierdie>("rocket", "healthDisapper", "Fire", "CompleteSoldier");
		rocket.RocketSoilder = rocket.CompleteSoldier;
		rocket.speed = 2;
		rocket.target.position = new Vector3(0, 0, 10);
		Wiring.Run(Frame);
		return rocket;
	}

	[Fact]
	public void Rocket_soldier_walks_to_its_target_fires_every_4_5_s_and_dies_on_the_fourth_bullet()
	{
		RocketSoldierdie rocket = Rocket();
		Animation soldier = rocket.allactive.GetComponent<Animation>();
		Wiring.Run(1);
		// The helper's first frame counts too. 51 frames × 0.02 s × speed 2 = 2.04.
		Near(new Vector3(0, 0, 2.04f), rocket.transform.position);
		Wiring.Run(5);
		// Five more seconds would carry it to 12.04, but MoveTowards stops it exactly on the
		// target at 10.
		Near(new Vector3(0, 0, 10), rocket.transform.position);
		Wiring.Hit(rocket.gameObject, "Target", false);
		Assert.True(soldier.IsPlaying("MRG_Fire_standing") && rocket.gunactive.activeSelf);
		Wiring.Run(1);
		// The rocket shows for at most a second of firing.
		Assert.False(rocket.gunactive.activeSelf);
		Wiring.Run(1.5f);
		// At 2.5 s it reloads with the rocket shown again, and by 4.5 s it fires again.
		Assert.True(soldier.IsPlaying("MRG_Reload_standing") && rocket.gunactive.activeSelf);
		Wiring.Run(2);
		Assert.True(soldier.IsPlaying("MRG_Fire_standing"));
		for (int i = 0; i < 3; i++) Wiring.Hit(rocket.gameObject, "Bullet", false);
		Assert.True(rocket.healthDisapper.activeSelf);
		Wiring.Hit(rocket.gameObject, "Bullet", false);
		Assert.False(rocket.healthDisapper.activeSelf || rocket.Fire.activeSelf);
		Assert.True(rocket.Soldier.GetComponent<Animation>().IsPlaying("MRG_Daying_on_belt") && rocket.Blood.activeSelf);
		Wiring.Run(2);
		Assert.False(rocket.CompleteSoldier.activeSelf);
		// A rocket soldier credits 22, where a car credits 32.
		Assert.Equal(("Count: 1", "Score: 22"), (rocket.countText.text, rocket.scoreText.text));
	}

	[Fact]
	public void Death_fires_once_on_an_exact_0_so_hits_past_it_credit_nothing_more()
	{
		RocketSoldierdie rocket = Rocket();
		// Four bullets kill, and the fifth lands past 0. The car below likewise gets 11 bullets
		// where 10 kill.
		for (int i = 0; i < 5; i++) Wiring.Hit(rocket.gameObject, "Bullet", false);
		(EnemyCarHealth car, Soldierdie _) = Car();
		for (int i = 0; i < 11; i++) Wiring.Hit(car.gameObject, "Bullet");
		Wiring.Run(3);
		// One credit each gives 2 kills and 22 + 32 = 54.
		Assert.Equal((2, 54), (KillCount.kill, KillCount.score));
	}

	[Fact]
	public void Rifle_enemy_loses_25_a_sidefense_hit()
	{
		RifelEnemyHealth enemy = Wiring.Make<RifelEnemyHealth>("rifle");
		Wiring.Run(Frame);
		Wiring.Hit(enemy.gameObject, "sidefense", false);
		Wiring.Hit(enemy.gameObject, "Bullet", false);
		// Of the two hits, one costs 25. The bar shows health over 100: 75 → 0.75.
		Assert.Equal(75, enemy.RifelEnemy);
		Assert.Equal(0.75f, Bar(enemy.crrentHealthbar), 3);
	}

	[Fact]
	public void Player_loses_0_9_a_bullet_and_at_0_the_game_is_over_once_1_5_s_later()
	{
		PlayerHealth player = Wiring.Make<PlayerHealth>("player", "wayPointDisable", "Carsoff");
		player.Playerhealth = 100;
		Wiring.Run(Frame);
		Wiring.Hit(player.gameObject, "emebullet");
		// One hit leaves 0.991, a cost of 0.9 of 100. So 111 hits leave 0.1, and the 112th takes
		// health to 0.
		Assert.Equal(0.991f, Bar(player.crrentHealthbar), 3);
		for (int i = 1; i < 112; i++) Wiring.Hit(player.gameObject, "emebullet");
		// The game-over screen is not up at 1.5 s but is up by 1.6 s, a few frames later.
		Wiring.Run(1.5f);
		Assert.False(player.GameOverScreen.activeSelf);
		Wiring.Run(0.1f);
		Assert.False(player.wayPointDisable.activeSelf || player.Carsoff.activeSelf);
		Assert.True(player.GameOverScreen.activeSelf);
		Assert.Equal((0, 1), (Time.timeScale, PlayerPrefs.GetInt("pausemenu")));
		// After continuing, a further hit at 0 health does not bring the screen back, even 2 s
		// later.
		player._Continue();
		player.GameOverScreen.SetActive(false);
		Wiring.Hit(player.gameObject, "emebullet");
		Wiring.Run(2);
		Assert.False(player.GameOverScreen.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Pause_holds_the_waves_and_the_car_credit_until_continue()
	{
		GamePlay game = Wiring.Make<GamePlay>("game");
		Level1 level = Wiring.Make<Level1>("level");
		(EnemyCarHealth car, Soldierdie _) = Car();
		// The kill comes at 17 s, one second before solider1 is due at 18 s.
		Wiring.Run(17);
		for (int i = 0; i < 10; i++) Wiring.Hit(car.gameObject, "Bullet");
		game._Pause();
		Assert.Equal((0, 1), (Time.timeScale, PlayerPrefs.GetInt("pausemenu")));
		Assert.True(game._Pause_Screen.activeSelf);
		// While paused, 10 s of frames move neither the wave timer nor the credit timer.
		Wiring.Run(10);
		Assert.False(level.solider1.activeSelf);
		Assert.Equal(0, KillCount.kill);
		game._Continue();
		Assert.Equal((1, 0), (Time.timeScale, PlayerPrefs.GetInt("pausemenu")));
		Assert.False(game._Pause_Screen.activeSelf);
		// After continuing, 3.1 s passes both the 18 s wave and the 3 s credit.
		Wiring.Run(3.1f);
		Assert.True(level.solider1.activeSelf);
		Assert.Equal(1, KillCount.kill);
	}

	[Theory]
	[InlineData(typeof(MissionCompleteCollider1to10), "level1", "Level2", 5)]
	[InlineData(typeof(MissionCompleteCollider11to20), "level11", "Level12", 5)]
	[InlineData(typeof(MissionCompleteColliderDay), "level1", "DayLevel2", 10)]
	[InlineData(typeof(MissionCompleteColliderNight), "level1", "NightLevel2", 10)]
	public void Mission_complete_trigger_shows_the_screen_after_its_wait_and_unlocks_the_next_level(Type type, string level, string key, float wait)
	{
		MonoBehaviour complete = Wiring.Make(type, "complete", "gamePlayObject", level);
		type.GetField("colliderTag").SetValue(complete, "Player");
		// The day and night rows still wait 10 s, so setting waitTime to 5 decides only the waits
		// of the other two classes.
		type.GetField("waitTime").SetValue(complete, 5);
		Wiring.Run(Frame);
		// A contact with the wrong tag changes nothing.
		Wiring.Hit(complete.gameObject, "Enemy");
		Assert.True(Field(complete, "gamePlayObject").activeSelf);
		Wiring.Hit(complete.gameObject, "Player");
		Assert.False(Field(complete, "gamePlayObject").activeSelf);
		Assert.True(Field(complete, "missionCompleteObject").activeSelf && Field(complete, "missionCompleteCamera").activeSelf);
		Wiring.Run(wait - 0.1f);
		Assert.False(Field(complete, "MissionCompleteScreen").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt(key));
		Wiring.Run(0.1f);
		Assert.True(Field(complete, "MissionCompleteScreen").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void Mission_complete_credits_the_lowest_active_level_and_keeps_a_key_already_set()
	{
		// Levels 2 and 4 are active. The lowest, 2, unlocks the key Level3, which already holds 2,
		// so it stays 2, and Level5 is never touched.
		MissionCompleteCollider1to10 complete = Wiring.Make<MissionCompleteCollider1to10>("complete", "level2", "level4");
		complete.colliderTag = "Player";
		PlayerPrefs.SetInt("Level3", 2);
		Wiring.Hit(complete.gameObject, "Player");
		Wiring.Run(0.1f);
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("Level3"), PlayerPrefs.GetInt("Level5")));
	}

	[Fact]
	public void Night_menu_opens_the_unlocked_levels_and_fades_into_the_chosen_one_or_back()
	{
		PlayerPrefs.SetInt("NightLevel2", 1);
		LevelSelectionManagerNight menu = Wiring.Menu();
		// The menu's Start must set timeScale back to 1, or none of the frames below would move
		// its clock.
		Time.timeScale = 0;
		Wiring.Run(Frame);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { 1, 2 }, Wiring.Playable(menu));
		Image fade = GameObject.Find("Fade").GetComponent<Image>();
		Wiring.Run(2);
		// The fade starts at 1 and falls 0.8 a second, so it is clear after 1.25 s.
		Assert.Equal(0, fade.color.a);
		// level_start is called directly for level 4, even though only levels 1 and 2 are
		// playable.
		menu.level_start(4);
		Assert.Equal(4, PlayerPrefs.GetInt("Levelnumber"));
		Wiring.Run(1);
		// One second of fading out at 0.8 a second gives alpha 0.8.
		Assert.Equal(0.8f, fade.color.a, 3);
		Wiring.Run(0.9f);
		Assert.Equal("NightLevelSelection", Scene());
		Wiring.Run(0.1f);
		// The scene changes between 1.9 s and 2.0 s after the press.
		Assert.Equal("NightAnimationScene", Scene());

		menu = Wiring.Menu();
		Wiring.Run(Frame);
		menu.Back();
		Wiring.Run(3.9f);
		Assert.Equal("NightLevelSelection", Scene());
		Wiring.Run(0.1f);
		// Going back changes the scene between 3.9 s and 4.0 s after the call.
		Assert.Equal("MissionMod", Scene());
	}

	[Fact]
	public void Night_menu_unlocks_each_level_whose_key_is_1_across_gaps()
	{
		PlayerPrefs.SetInt("NightLevel3", 1);
		PlayerPrefs.SetInt("NightLevel7", 1);
		LevelSelectionManagerNight menu = Wiring.Menu();
		Wiring.Run(Frame);
		// Levels 3 and 7 open even though the keys in between are unset. Level 1 is always open.
		Assert.Equal(new[] { 1, 3, 7 }, Wiring.Playable(menu));
	}

	[Fact]
	public void Loading_panel_covers_the_switch_to_level_selection_or_main_menu_at_5_9_s_even_when_paused()
	{
		foreach ((Action<Player> press, string scene) in new (Action<Player>, string)[] { (p => p.next(), "LevelSelection"), (p => p.back(), "MainMenu") }) {
			Wiring.NewScene("Screen");
			Player player = Wiring.Make<Player>("player", "models");
			Wiring.Run(Frame);
			// The pause comes before the press. The scene still switches between 5.8 s and 5.9 s
			// after it.
			Time.timeScale = 0;
			press(player);
			Assert.True(player.loading.activeSelf);
			Assert.False(player.models.activeSelf);
			Wiring.Run(5.8f);
			Assert.Equal("Screen", Scene());
			Wiring.Run(0.1f);
			Assert.Equal(scene, Scene());
		}
	}

	[Fact]
	public void LookAt_turns_forward_to_the_target_each_frame()
	{
		LookAt looker = Wiring.Make<LookAt>("looker");
		looker.transform.position = new Vector3(1, 1, 1);
		looker.target.position = new Vector3(4, 5, 13);
		Wiring.Run(Frame);
		// The target is (3, 4, 12) away, and that vector's length is 13. Forward is therefore that
		// vector divided by 13.
		Near(new Vector3(3 / 13f, 4 / 13f, 12 / 13f), looker.transform.forward);
		looker.target.position = new Vector3(1, 1, -4);
		Wiring.Run(Frame);
		// A target straight behind turns forward to −z.
		Near(new Vector3(0, 0, -1), looker.transform.forward);
	}
}
