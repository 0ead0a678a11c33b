// The engine's part: builds each scene of the game as the engine would load it, with its objects,
// their scripts and the fields that the inspector sets. Sprites and materials are blank placeholders.
using System;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Both the menu and the game manager get these links; the tests compare the printed "opens"
	/// lines against these same constants.
	/// </summary>
	public const string RateLink = "https://example.com/rate";
	public const string MoreLink = "https://example.com/more";

	/// <summary>Registers the scenes with the player loop and the levels with the level list.</summary>
	public static void Register()
	{
		// Host.Start, SceneManager.LoadScene and the level list all look scenes up by these keys.
		// Assigning through the indexer lets Register run again, as every test does, and simply
		// replace the builders.
		Host.Scenes["MainMenu"] = Menu;
		Host.Scenes["LevelSelect"] = LevelSelect;
		Host.Scenes["MainScene"] = MainScene;
		// Cleared first so that a second Register does not add the levels twice; the next level is
		// found by its index in this list, so duplicates would break the play order.
		MadLevel.levels.Clear();
		// All three levels play MainScene and differ only in their argument. The Pet test shows
		// that "1" selects the matching entries of the game's Levels and PlayerPositionsC: PetShop
		// is shown and the player is placed at Start1, (10, 0, 0).
		MadLevel.levels.Add(new MadLevel.Level("Toys", "MainScene", "0"));
		MadLevel.levels.Add(new MadLevel.Level("Pet", "MainScene", "1"));
		MadLevel.levels.Add(new MadLevel.Level("Street", "MainScene", "2"));
	}

	public static void Menu()
	{
		// The tests show that this object outlives the loads into the level select and a level,
		// and is gone once the game goes back to the menu.
		var music = Make("MusicManager");
		music.AddComponent<MusicManager>();
		music.AddComponent<AudioSource>();
		var menu = Add<MainMenu>("Menu");
		menu.RateLink = RateLink;
		menu.MoreLink = MoreLink;
		menu.LevelName = "LevelSelect";
		menu.MusicC = music;
		// The slider starts at full volume; the "slide" action writes its value, which the menu
		// test then finds on the music's AudioSource.
		menu.SC = Add<Slider>("Volume");
		menu.SC.value = 1;
		// Starts inactive; the menu's Settings and SettingClose messages show and hide it.
		menu.SettingWind = Make("SettingsWindow", active: false);
		Add<startappsplash>("Splash");
	}

	/// <summary>The level manager's select screen: it lists the levels; the player picks one by name.</summary>
	public static void LevelSelect()
	{
		// The select screen builds no objects and only prints the list. Program accepts "level
		// NAME" only while this scene is current.
		Console.WriteLine("levels: " + string.Join(", ", MadLevel.levels.Select(l => l.name + (MadLevelProfile.IsCompleted(l.name) ? " (completed)" : ""))));
	}

	public static void MainScene()
	{
		var game = Add<GameManager>("GameManager");
		// The three panels start inactive; the game shows them on success, on failure or on pause.
		game.canvasSuccess = Make("Success", active: false);
		game.canvasFail = Make("Fail", active: false);
		game.canvasPause = Make("Pause", active: false);
		game.RateLink = RateLink;
		game.MoreLink = MoreLink;
		game.MainScenName = "MainMenu";
		game.SelectionLevelName = "LevelSelect";
		game.Ui_invector = Add<Canvas>("ThirdPersonControls");
		game.Ui_Rpg = Add<Canvas>("RpgControls");
		game.MapGame = Make("Map");
		var player = Make("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		game.PlayerRigid = player.AddComponent<Rigidbody>();
		game.PlayerC = player.transform;
		// Countdown in seconds: the timer test shows 125.5 displayed as "2:05".
		game.myTimer = 300;
		game.TimerText = Add<Text>("Timer");
		// The order must match the level arguments 0, 1 and 2 and the order of the start spots on
		// the next line.
		game.Levels = new[] { ToyShop(), PetShop(), Street(player) };
		game.PlayerPositionsC = new[] { Spot("Start0", 0, 0), Spot("Start1", 10, 0), Spot("Start2", 20, 0) };

		var arms = player.AddComponent<CartChild>();
		arms.anim1 = player.AddComponent<Animator>();
		arms.yes = true;
		// The helpers get yaws of 15, 30, ..., 90 degrees (i = 1 gives 15, i = 6 gives 90), so
		// each differs from the animator's rest pose. The helper test can then tell whether a bone
		// took its helper's rotation.
		var helpers = Enumerable.Range(1, 6).Select(i => Spot("ArmHelper" + i, 0, 0, 15 * i, player.transform)).ToArray();
		(arms.RightUpper, arms.RightLower, arms.RightHandC) = (helpers[0], helpers[1], helpers[2]);
		(arms.LeftUpper, arms.LeftLower, arms.LeftHandC) = (helpers[3], helpers[4], helpers[5]);
	}

	static GameObject ToyShop()
	{
		var level = Make("ToyShop", active: false);
		var shop = level.AddComponent<ToyScene>();
		// The toys start inactive; the shop test shows the first one, Car, appearing after the
		// start delay.
		shop.Toys = new[] { "Car", "Robot", "Ball", "Bear" }.Select(toy => Make(toy, level.transform, false)).ToArray();
		shop.PurchasePopup = Make("Popup", level.transform);
		shop.Purchse = Add<Button>("BuyButton", level.transform);
		shop.Purchse.image = shop.Purchse.gameObject.AddComponent<Image>();
		shop.pursc = new Sprite { name = "Bought" };
		shop.slect = new Sprite { name = "Select" };
		shop.CameraOnBoy = Make("BoyCamera", level.transform, false);
		shop.CamDummy = Make("ShopCamera", level.transform);
		var start = level.AddComponent<LevelManager>();
		// After half a second the level's start event calls SetZero. The helper test shows a saved
		// "Car" purchase still present 0.4 s into the level and cleared by 0.7 s.
		start.DelayC = 0.5f;
		start.OnStartC = new UnityEvent();
		start.OnStartC.AddListener(shop.SetZero);
		return level;
	}

	static GameObject PetShop()
	{
		var level = Make("PetShop", active: false);
		// The same three materials go to the preview and to the walking cat, so one saved index
		// gives both the same skin: index 1 is Black on both.
		var skins = new[] { "Gray", "Black", "White" }.Select(skin => new Material { name = skin }).ToArray();
		var pet = level.AddComponent<PetScene>();
		pet.CatC = Add<SkinnedMeshRenderer>("PetPreview", level.transform);
		pet.matCat = skins;
		// The cat is shown about two seconds in: not yet at 1.9 s into the level, shown by 2.2 s.
		pet.delayStart = 2;
		var cat = Make("Cat", level.transform, false);
		// The cat starts 4 units short of the waypoint in x and 2 off in z. That is about 4.47
		// units at speed 2, roughly 2.2 s of walking, after which the test finds it exactly on
		// (14, 0, 0).
		cat.transform.position = new Vector3(10, 0, 2);
		pet.OnStartC = new UnityEvent();
		pet.OnStartC.AddListener(() => cat.SetActive(true));
		cat.AddComponent<NavMeshAgent>().speed = 2;
		cat.AddComponent<Animator>();
		var follow = cat.AddComponent<PFollow>();
		follow.CatC = cat.AddComponent<SkinnedMeshRenderer>();
		follow.matCat = skins;
		follow.WayPointC = Spot("Waypoint", 14, 0, 0, level.transform);
		return level;
	}

	static GameObject Street(GameObject player)
	{
		var level = Make("Street", active: false);
		var door = Make("Door", level.transform);
		door.AddComponent<Collider>();
		var doorControll = door.AddComponent<DoorControll>();
		// The Triggers test shows the door playing Open when the player enters and Close when the
		// player leaves; other colliders make it play nothing.
		doorControll.Anim1 = "Open";
		doorControll.Anim2 = "Close";
		doorControll.DoorAnim = door.AddComponent<Animator>();
		var goal = Make("Goal", level.transform);
		goal.AddComponent<Collider>();
		var trigger = goal.AddComponent<TrigPlayer>();
		// The player is moved a second after entering: still at its start spot 0.9 s later, at
		// Finish by 1.1 s.
		trigger.timeAfter = 1;
		trigger.PlayersDrag = new[] { player.transform };
		var finish = Spot("Finish", 30, 0, 90, level.transform);
		trigger.OnTrigEnter = new UnityEvent();
		// The first listener moves the dragged player onto Finish, (30, 0, 0) facing 90 degrees;
		// the second reports the level won.
		trigger.OnTrigEnter.AddListener(() => trigger.ChangePosition(finish));
		trigger.OnTrigEnter.AddListener(() => GameManager.ins.LevelUp(true));
		var figure = Make("Dancer", level.transform);
		figure.AddComponent<Animator>();
		figure.AddComponent<RandomAnimationsC>().AnimName = "Dance";
		return level;
	}

	/// <summary>
	/// GameObject's constructor registers the object with Host itself. Output printed while a scene
	/// is built is held back by Host, so hiding a level here prints nothing.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var made = new GameObject(name);
		// The parent is set before the object goes inactive. The children of an inactive level
		// then count as inactive in the hierarchy, so Find and each frame skip them.
		made.transform.parent = parent;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Gives a new object that has only its Transform and this one component.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static Transform Spot(string name, float x, float z, float yaw = 0, Transform parent = null)
	{
		var spot = Make(name, parent).transform;
		spot.position = new Vector3(x, 0, z);
		// Only a turn about the vertical axis; x and z stay at zero.
		spot.rotation = Quaternion.Euler(0, yaw, 0);
		return spot;
	}
}
