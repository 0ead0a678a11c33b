/*
 * Drives the game through Program.Act on the scenes that Scenes.Register builds, then checks both
 * what is printed and the state left in objects, GameManager.ins and PlayerPrefs. The constructor
 * sends console output into a log and clears PlayerPrefs, and each test starts its scene with
 * Host.Start, so no scene or saved value carries over from another test. Frames last 1/30 s, so a
 * timed event is checked by waiting just short of its moment and then just past it. Host,
 * PlayerPrefs and the console are static, which is why the assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays each part of the game on the example's scenes, as the player does.</summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test reads only its own log.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		// PlayerPrefs is static, so without this, scores, purchases and completed levels from one
		// test would leak into the next.
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	string Play(params string[] actions)
	{
		foreach (var action in actions) Program.Act(action);
		return log.ToString();
	}

	/// <summary>
	/// Counts occurrences anywhere in the log with the text matched literally; "Door plays"
	/// therefore matches both Open and Close lines.
	/// </summary>
	int Count(string line) => Regex.Matches(log.ToString(), Regex.Escape(line)).Count;

	static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// The 0.1 s wait is three frames. The load queued by the level choice happens at the end of
	/// the first frame, and the new scene's Awake and Start run in the next.
	/// </summary>
	void Level(string name)
	{
		Host.Start("LevelSelect");
		Play("level " + name, "wait 0.1");
	}

	[Fact]
	public void Menu()
	{
		Host.Start("MainMenu");
		// Set off 1 so the test can check that the menu's start restores the time scale.
		Time.timeScale = 0.5f;
		Play("wait 0.1", "slide 0.25", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("ConsoliAds initialized\nStartApp splash shown", log.ToString());
		Assert.Equal(0.25f, Find("MusicManager").GetComponent<AudioSource>().volume);
		Assert.Contains("SettingsWindow shown", Play("Menu Settings"));
		Assert.Contains("SettingsWindow hidden", Play("Menu SettingClose"));
		Assert.Contains("opens " + Scenes.RateLink + "\nopens " + Scenes.MoreLink, Play("Menu Rate", "Menu MoreGames"));
		// A repeated Play and a Settings press after it must neither load LevelSelect twice nor
		// show the settings window again.
		Play("Menu Play", "Menu Play", "Menu Settings", "wait 0.1");
		Assert.Equal(1, Count("scene LevelSelect loaded"));
		Assert.Equal(1, Count("SettingsWindow shown"));

		Host.Start("MainMenu");
		Play("Menu Exit");
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void MusicSurvivesLoadsUntilBackMenu()
	{
		Host.Start("MainMenu");
		var music = Find("MusicManager");
		Play("wait 0.1", "Menu Play", "wait 0.1", "level Toys", "wait 0.1");
		Assert.Equal(music, Find("MusicManager"));
		Play("GameManager BackMenu", "wait 0.1");
		// Uses the implicit bool of UnityEngine.Object: a destroyed object converts to false.
		Assert.False(music);
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void LevelStart()
	{
		Level("Pet");
		Assert.Contains("PetShop shown\nbanner 3 shown\ninterstitial 0 shown", log.ToString());
		Assert.Equal(new Vector3(10, 0, 0), Find("Player").transform.position);
		// Level already waited 0.1 s, so the banner hides between 9.9 and 10.1 s into the level.
		// The interstitial 4 checks below bracket 130 s the same way (129.9 and 130.1).
		Assert.DoesNotContain("banner hidden", Play("wait 9.8"));
		Assert.Contains("banner hidden", Play("wait 0.2"));
		Assert.DoesNotContain("interstitial 4", Play("wait 119.8"));
		Assert.Contains("interstitial 4 shown", Play("wait 0.2"));
	}

	[Fact]
	public void CountdownShowsTimeThenFailsOnce()
	{
		Level("Toys");
		GameManager.ins.myTimer = 125.5f;
		// Half a second is dropped: 125.5 s gives 2 minutes and 5 seconds. A 0.034 s wait rounds
		// to one frame.
		Assert.Contains("Timer text: 2:05", Play("wait 0.034"));
		// Once the countdown runs out, the controls are hidden within that frame. The Fail panel
		// appears only after about 3 s, and both it and "Fail Time" are printed exactly once.
		GameManager.ins.myTimer = 1.02f;
		Play("wait 0.034");
		Assert.False(Find("ThirdPersonControls").GetComponent<Canvas>().enabled);
		Assert.DoesNotContain("Fail shown", Play("wait 2.8"));
		Play("wait 5");
		Assert.Equal(1, Count("Fail shown"));
		Assert.Equal(1, Count("Fail Time"));
	}

	[Fact]
	public void Controls()
	{
		Level("Toys");
		var thirdPerson = Find("ThirdPersonControls").GetComponent<Canvas>();
		var rpg = Find("RpgControls").GetComponent<Canvas>();
		var body = Find("Player").GetComponent<Rigidbody>();
		var map = Find("Map");

		Play("GameManager Set_Controll false");
		Assert.False(thirdPerson.enabled);
		Assert.False(map.activeSelf);
		Play("GameManager OK");
		Assert.True(thirdPerson.enabled && map.activeSelf);

		Play("GameManager SetIndex 1", "GameManager Pause");
		Assert.True(thirdPerson.enabled);
		Assert.False(rpg.enabled);
		Assert.True(body.isKinematic);
		Assert.True(Find("Pause").activeSelf);
		float frozen = GameManager.ins.myTimer;
		Play("wait 1");
		Assert.Equal(frozen, GameManager.ins.myTimer);
		Play("GameManager Resume", "wait 1");
		Assert.True(rpg.enabled && map.activeSelf);
		Assert.False(body.isKinematic);
		// Find skips inactive objects, so a null here means the pause panel was hidden again.
		Assert.Null(Find("Pause"));
		Assert.True(GameManager.ins.myTimer < frozen);

		// With index 2, turning the controls off keeps both canvases enabled and the body movable;
		// it only hides the map and stops the timer.
		Play("GameManager SetIndex 2", "GameManager Set_Controll false");
		Assert.True(thirdPerson.enabled && rpg.enabled);
		Assert.False(body.isKinematic);
		Assert.False(map.activeSelf);
		Assert.True(GameManager.ins.timeStop);
	}

	[Fact]
	public void LevelSuccessStoresScoreAndLoadsTheNextLevel()
	{
		Level("Pet");
		GameManager.ins.TotalScore = 200;
		// From 200 the score becomes 650 and is saved under "PlayerScore". The Success panel shows
		// between 2.9 and 3.1 s after LevelUp, with the timer already stopped.
		Play("GameManager LevelUp true", "wait 2.9");
		Assert.DoesNotContain("Success shown", log.ToString());
		Assert.True(GameManager.ins.timeStop);
		Play("wait 0.2");
		Assert.Contains("Success shown", log.ToString());
		Assert.Equal(650, PlayerPrefs.GetInt("PlayerScore"));
		Assert.Equal(650, GameManager.ins.TotalScore);
		Assert.True(MadLevelProfile.IsCompleted("Pet"));

		// The next level loads between 5.1 and 5.3 s after LevelUp; Street follows Pet in the
		// registered list.
		Play("wait 2");
		Assert.Equal(1, Count("scene MainScene loaded"));
		Play("wait 0.2");
		Assert.Equal(2, Count("scene MainScene loaded"));
		Assert.Equal("Street", MadLevel.currentLevelName);

		// Street is the last level, so a second success shows its panel but loads no further
		// scene.
		Play("wait 0.1", "GameManager LevelUp true", "wait 6");
		Assert.Equal(2, Count("Success shown"));
		Assert.Equal(2, Count("scene MainScene loaded"));
	}

	[Fact]
	public void LevelButtons()
	{
		Level("Toys");
		Assert.Contains("opens " + Scenes.RateLink + "\nopens " + Scenes.MoreLink, Play("GameManager Rate", "GameManager MoreGames"));
		// Restart shows interstitial 2 and rebuilds the level, so ToyShop is shown a second time.
		// Next, below, shows interstitial 1 and goes back to the select screen.
		Play("GameManager Restart", "wait 0.1");
		Assert.Contains("interstitial 2 shown", log.ToString());
		Assert.Equal(2, Count("ToyShop shown"));
		Play("GameManager Next", "wait 0.1");
		Assert.Contains("interstitial 1 shown", log.ToString());
		Assert.Equal("LevelSelect", Host.Scene);
		Play("level Street", "wait 0.1", "GameManager BackMenu", "wait 0.1");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void ToyShopCompletesOnTheFourthPurchaseAndAgainAfterSetZero()
	{
		Level("Toys");
		var button = Find("BuyButton").GetComponent<Button>().image;
		Assert.Contains("Car shown", Play("wait 0.6"));
		Play("ToyShop IndexButton 1");
		Assert.Contains("Car hidden\nRobot shown", log.ToString());
		Assert.Equal("Select", button.sprite.name);
		// The second Purchase on an owned toy changes nothing. The button shows Select for the
		// unbought Car and Bought for the Robot.
		Play("ToyShop Purchase", "ToyShop Purchase", "ToyShop IndexButton 0");
		Assert.Equal(1, PlayerPrefs.GetInt("Robot"));
		Assert.Equal("Select", button.sprite.name);
		Play("ToyShop IndexButton 1");
		Assert.Equal("Bought", button.sprite.name);
		// Three of the four toys are bought, so the popup stays. The fourth purchase completes the
		// shop: the popup and shop camera hide, the boy camera shows, and success follows.
		Play("ToyShop IndexButton 0", "ToyShop Purchase", "ToyShop IndexButton 2", "ToyShop Purchase", "wait 1.1");
		Assert.DoesNotContain("Popup hidden", log.ToString());
		Play("ToyShop IndexButton 3", "ToyShop Purchase", "wait 1.1");
		Assert.Contains("Popup hidden\nShopCamera hidden\nBoyCamera shown", log.ToString());
		Assert.Contains("Success shown", Play("wait 4.5"));

		// 0.7 s passes the 0.5 s SetZero delay, so purchases reset and buying all four completes
		// the shop a second time.
		Play("GameManager Restart", "wait 0.7");
		Assert.Equal(0, PlayerPrefs.GetInt("Robot"));
		for (int toy = 0; toy < 4; toy++) Play("ToyShop IndexButton " + toy, "ToyShop Purchase");
		Play("wait 1.1");
		Assert.Equal(2, Count("Popup hidden"));
	}

	[Fact]
	public void PetWearsTheSavedSkinAndFollows()
	{
		Level("Pet");
		// PlayerPrefs was cleared, so the saved skin index is 0 and the preview starts in Gray.
		Assert.Contains("PetPreview wears Gray", log.ToString());
		Assert.Contains("PetPreview wears Black", Play("PetShop NextMat 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("mat"));
		Assert.DoesNotContain("Cat shown", Play("wait 1.8"));
		Assert.Contains("Cat shown\nCat wears Black", Play("wait 0.3"));
		Assert.Contains("Cat plays Walk", log.ToString());
		Assert.Contains("Cat plays Idle", Play("wait 3"));
		// The cat stands exactly on the waypoint because MoveTowards returns the target once it is
		// within one step.
		Assert.Equal(new Vector3(14, 0, 0), Find("Cat").transform.position);
	}

	[Fact]
	public void Triggers()
	{
		Level("Street");
		var player = Find("Player").transform;
		// Only the player moves the door: a Goal entering or leaving prints nothing, so "Door
		// plays" occurs once.
		Play("enter Door Goal", "enter Door Player", "exit Door Goal");
		Assert.Equal(1, Count("Door plays"));
		Assert.Contains("Door plays Open", log.ToString());
		Assert.Contains("Door plays Close", Play("exit Door Player"));

		// The goal ignores the door, so the player stays on Start2, (20, 0, 0).
		Play("enter Goal Door", "wait 1.2");
		Assert.Equal(new Vector3(20, 0, 0), player.position);
		Play("enter Goal Player", "wait 0.9");
		Assert.Equal(new Vector3(20, 0, 0), player.position);
		Play("wait 0.2");
		Assert.Equal(new Vector3(30, 0, 0), player.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), player.rotation);
		Assert.Contains("Success shown", Play("wait 3"));
	}

	[Fact]
	public void SceneHelpers()
	{
		// Saved before the level starts, the Car purchase is still 1 at 0.4 s into the level and 0
		// at 0.7 s, after the 0.5 s SetZero delay.
		PlayerPrefs.SetInt("Car", 1);
		Level("Toys");
		Play("wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("Car"));
		Play("wait 0.3");
		Assert.Equal(0, PlayerPrefs.GetInt("Car"));

		Level("Street");
		Assert.Contains("Dancer plays Dance", log.ToString());
		var player = Find("Player");
		var arms = player.GetComponent<CartChild>();
		var animator = player.GetComponent<Animator>();
		// A playing state makes the animation pass put every bone back to rest each frame. With
		// yes set, the bones still end the frame holding their helpers' rotations.
		animator.Play("Walk");
		Play("wait 0.1");
		var pairs = new[]
		{
			(HumanBodyBones.RightUpperArm, arms.RightUpper), (HumanBodyBones.RightLowerArm, arms.RightLower), (HumanBodyBones.RightHand, arms.RightHandC),
			(HumanBodyBones.LeftUpperArm, arms.LeftUpper), (HumanBodyBones.LeftLowerArm, arms.LeftLower), (HumanBodyBones.LeftHand, arms.LeftHandC),
		};
		foreach (var (bone, helper) in pairs) Assert.Equal(helper.rotation, animator.GetBoneTransform(bone).rotation);
		// With yes off, the left hand bone no longer takes its helper's new 45 degree rotation.
		arms.yes = false;
		arms.LeftHandC.rotation = Quaternion.Euler(45, 0, 0);
		Play("wait 0.1");
		Assert.NotEqual(arms.LeftHandC.rotation, animator.GetBoneTransform(HumanBodyBones.LeftHand).rotation);
	}
}
