/*
 * Builds each scene's objects in code, together with the scripts on them and the fields those
 * scripts read. Register maps scene names to the two builders, Menu and TrailGame. Services makes
 * one object that carries the service scripts. Make parents, places, tags and activates each
 * object it creates, and Trigger, Kids and Label build on it to add a Collider, a row of children
 * or a Text. Every object a script's fields point to is made and wired before the builder returns.
 * Panels that start hidden are made inactive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, as the editor's scene files would: the objects, the scripts
/// on them and the fields set in the inspector.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Both scenes build their own Material objects from these five names in this order, and
	/// BallCost holds one price for each entry.
	/// </summary>
	static readonly string[] BallMaterials = { "Tango", "Magneto", "Velventine", "Galaxia", "Nova" };

	public static void Register()
	{
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["TrailGame"] = TrailGame;
		// GameBall maps to the same builder as TrailGame, so either name builds the same scene.
		Engine.Scenes["GameBall"] = TrailGame;
	}

	/// <summary>The ad, billing, sign-in and social services, kept through every scene load.</summary>
	public static void Services()
	{
		GameObject services = new GameObject("Services");
		services.AddComponent<DontDestroy>();
		services.AddComponent<AdsManager>();
		services.AddComponent<PlayGameServicesHandler>();
		services.AddComponent<Purchaser>();
		services.AddComponent<FacebookHandler>();
		services.AddComponent<FBMainMenu>();
		services.AddComponent<GoogleMobileAdsDemoScript>();
		services.AddComponent<gameConfigs>();
	}

	static void Menu()
	{
		Make("Main Camera", null, "MainCamera", 0, 1, -10).AddComponent<Camera>();
		GameObject canvas = Make("Canvas");
		GameObject managers = Make("Managers");
		LevelSelectionManager levels = managers.AddComponent<LevelSelectionManager>();
		BallSelectionManager balls = managers.AddComponent<BallSelectionManager>();
		MenuManager menu = managers.AddComponent<MenuManager>();
		managers.AddComponent<ButtonClickEvents>();
		managers.AddComponent<BtnAct_AdsRelated>();
		managers.AddComponent<ProgressBar>();

		menu.CoinsText = Label("CoinsText", canvas);
		menu.MainMenu_UI = Make("MainMenu", canvas);
		GameObject like = Make("LikeButton", menu.MainMenu_UI);
		FBLoginButton fb = Make("FBLoginButton", menu.MainMenu_UI).AddComponent<FBLoginButton>();
		// The login label is a TextMesh on the button itself, and the Like button is the only
		// object in RefBtn.
		fb.LoginText = fb.gameObject.AddComponent<TextMesh>();
		fb.RefBtn = new[] { like };
		type3Script moreGames = Make("MoreGamesIcon", menu.MainMenu_UI, null, 3, -2, 0).AddComponent<type3Script>();
		moreGames.MGIcon = Make("MGIcon", moreGames.gameObject);
		moreGames.type3Spark1 = Make("Spark1", moreGames.gameObject);
		moreGames.type3Spark2 = Make("Spark2", moreGames.gameObject);
		// The animated sprite has a SpriteRenderer beside type4Script and five frames named Frame0
		// to Frame4. show prints a sprite by its name.
		GameObject animated = Make("AnimatedSprite", menu.MainMenu_UI, null, -3, -2, 0);
		animated.AddComponent<SpriteRenderer>();
		type4Script frames = animated.AddComponent<type4Script>();
		frames.type4SpirteList = new Sprite[5];
		for (int i = 0; i < 5; i++) frames.type4SpirteList[i] = new Sprite { name = "Frame" + i };

		// Level select and ball select start inactive, and MenuManager's LvlSel_Come and
		// BallSelect_Come switch them on.
		menu.LevelSelect_UI = Make("LevelSelect", canvas, active: false);
		levels.Levelsobj = Make("Levels", menu.LevelSelect_UI);
		// Makes eleven tiles, Level1 to Level11, each with a Levelnumber label and a Lock child.
		// That is as many as the levels TrailGame builds.
		for (int i = 1; i <= 11; i++)
		{
			GameObject tile = Make("Level" + i, levels.Levelsobj);
			Label("Levelnumber", tile);
			Make("Lock", tile);
		}

		menu.BallSelect_UI = Make("BallSelect", canvas, active: false);
		// The showcase ball sits at local z 10 on the panel and starts with the first material,
		// Tango.
		balls.my_playerBall = Make("Ball", menu.BallSelect_UI, null, 0, 0, 10);
		balls.mat_Ball = Array.ConvertAll(BallMaterials, n => new Material { name = n });
		balls.my_playerBall.AddComponent<Renderer>().material = balls.mat_Ball[0];
		// Prices follow the ball index: the first ball is free, and each next one costs 500 more.
		balls.BallCost = new[] { 0, 500, 1000, 1500, 2000 };
		balls.Effect = Make("BallEffect", menu.BallSelect_UI);
		balls.Btn_Next = Make("Next", menu.BallSelect_UI).AddComponent<Image>();
		balls.Btn_Prev = Make("Prev", menu.BallSelect_UI).AddComponent<Image>();
		balls.NextToGamePlay_Btn = Make("Play", menu.BallSelect_UI).AddComponent<Image>();
		balls.BallName = Label("BallName", menu.BallSelect_UI);
		// Buy and the four video buttons start hidden. Their Count labels go into
		// Text_UpgradeVideoCount in the order 3, 5, 7, 10.
		balls.Btn_Buy = Make("Buy", menu.BallSelect_UI, active: false);
		Label("Price", balls.Btn_Buy);
		balls.Btn_3Video = Make("Video3", menu.BallSelect_UI, active: false);
		balls.Btn_5Video = Make("Video5", menu.BallSelect_UI, active: false);
		balls.Btn_7Video = Make("Video7", menu.BallSelect_UI, active: false);
		balls.Btn_10Video = Make("Video10", menu.BallSelect_UI, active: false);
		balls.Text_UpgradeVideoCount = new[] { Label("Count", balls.Btn_3Video), Label("Count", balls.Btn_5Video), Label("Count", balls.Btn_7Video), Label("Count", balls.Btn_10Video) };
		balls.ShareFbPopup = Make("ShareFbPopup", menu.BallSelect_UI);

		// Unlike the store, the unlock popup starts active.
		menu.UnlockBalls_UI = Make("UnlockBallsPopup", canvas);
		menu.Store_UI = Make("Store", canvas, active: false);
		// The loading page's Image and slide pieces go straight into MenuManager's fields through
		// the out parameter.
		menu.LoadingBG = LoadingPage(canvas, out menu.LoadingPageStuff);
	}

	static void TrailGame()
	{
		GameObject ball = Make("Ball", null, "Player", 0, 0.5f, 0);
		ball.transform.localScale = Vector3.zero;
		ball.AddComponent<Renderer>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		ball.AddComponent<PlayerController>();
		// The camera starts 3.5 up and 7 behind the ball's start, and CameraController follows the
		// ball through Target.
		GameObject cam = Make("Main Camera", null, "MainCamera", 0, 3.5f, -7);
		CameraController follow = cam.AddComponent<CameraController>();
		follow.Target = ball.transform;
		follow.Is_CanSwipe = true;

		GameObject canvas = Make("Canvas");
		GameObject managers = Make("GameManager");
		GameManager game = managers.AddComponent<GameManager>();
		managers.AddComponent<ButtonClickEvents>();
		managers.AddComponent<ProgressBar>();
		game.my_playerBall = ball;
		// The Camera component goes on the same object as CameraController.
		game.Cam = cam.AddComponent<Camera>();
		game.mat_Ball = Array.ConvertAll(BallMaterials, n => new Material { name = n });
		game.Controls_UI = Make("Controls", canvas);
		game.MyCoinsCount = Label("CoinsCount", canvas);
		game.LevelFail_UI = Make("LevelFail", canvas);
		game.LevelComplete_UI = Make("LevelComplete", canvas);
		game.Pause_UI = Make("Pause", canvas);
		game.SavePoint_UI = Make("SavePointPopup", canvas);
		game.SharePopup_UI = Make("SharePopup", canvas);
		game.RatePopup_UI = Make("RatePopup", canvas);
		game.HelpPopup_UI = Make("HelpPopup", canvas);
		game.HelpPopup_UI.AddComponent<InstructionsPage>().Hand = Make("Hand", game.HelpPopup_UI);
		game.DragCamPopup_UI = Make("DragCamPopup", canvas);
		game.LoadingBG = LoadingPage(canvas, out game.LoadingPageStuff);

		GameObject music = Make("Music");
		// Makes six music tracks, each a child of Music named after its GameManager field, all at
		// volume 0. tracks[i] matches names[i], and the assignments below rely on that order.
		AudioSource[] tracks = new AudioSource[6];
		string[] names = { "GameStart", "PlayArea", "LevelCompAnim", "LevelFailAnim", "LevelFail", "LevelComp" };
		for (int i = 0; i < 6; i++)
		{
			tracks[i] = Make(names[i] + "_BGS", music).AddComponent<AudioSource>();
			tracks[i].volume = 0f;
		}
		game.GameStart_BGS = tracks[0];
		game.PlayArea_BGS = tracks[1];
		game.LevelCompAnim_BGS = tracks[2];
		game.LevelFailAnim_BGS = tracks[3];
		game.LevelFail_BGS = tracks[4];
		game.LevelComp_BGS = tracks[5];
		// The three effects are inactive root objects outside any level, in the order TileBurst,
		// CoinSparkle, GlassShards.
		game.AtBallEffect = new[] { Make("TileBurst", active: false), Make("CoinSparkle", active: false), Make("GlassShards", active: false) };

		// Each level is an inactive root object, so game.Levels[0] is Level1.
		game.Levels = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			GameObject level = game.Levels[i] = Make("Level" + (i + 1), active: false);
			// Triggers sit along local z: start 0, coin 10, left turn 20, tile 30, save point 40,
			// plates 50, right turn 60, finish 80. The fall trigger lies 10 below z 40.
			Trigger("StartPoint", level, null, 0).AddComponent<Savepoints>();
			Trigger("Coin", level, "Coin", 10).AddComponent<Coins>();
			Trigger("CamLeft", level, "CamLeft", 20);
			Trigger("Tile", level, "Tile", 30);
			// index 1 makes this the level's first save point, while StartPoint keeps the default
			// 0.
			Trigger("SavePoint", level, null, 40).AddComponent<Savepoints>().index = 1;
			FallingPlatesReset plates = Make("Plates", level, null, 0, 0, 50).AddComponent<FallingPlatesReset>();
			// The glass steps are children of the plates at local z 0 and 2, so they lie at z 50
			// and 52 in the level.
			plates.Steps = new[] { Trigger("Glass1", plates.gameObject, "Glass", 0), Trigger("Glass2", plates.gameObject, "Glass", 2) };
			Trigger("CamRight", level, "CamRight", 60);
			Trigger("Finish", level, "Finish", 80);
			Trigger("Fall", level, "Fall", 0).transform.localPosition = new Vector3(0, -10, 40);
			// There are ten props for eleven levels, so i % 10 gives level 11 (i = 10) the first
			// prop, the asteroids, again.
			Props[i % Props.Length](level);
		}
	}

	// The first commit's moving props, one a level, each with the children it moves.
	static readonly Action<GameObject>[] Props =
	{
		level =>
		{
			// Kids spaces the asteroids 40 apart: x 0, 40, 80 on the right and 0, -40, -80 on the
			// left.
			AsteroidMovement a = Make("Asteroids", level, null, 0, 20, 40).AddComponent<AsteroidMovement>();
			a.astrdsRight = Kids(a.gameObject, "AsteroidRight", 3, 40);
			a.astrdsLeft = Kids(a.gameObject, "AsteroidLeft", 3, -40);
		},
		level =>
		{
			DirectionPing d = Make("Arrows", level, null, 0, 2, 15).AddComponent<DirectionPing>();
			// The left arrow starts hidden while the right one shows.
			d.TwoArrows = new[] { Make("ArrowRight", d.gameObject), Make("ArrowLeft", d.gameObject, active: false) };
		},
		level =>
		{
			FanWeight f = Make("Fan", level, null, 0, 0, 35).AddComponent<FanWeight>();
			// The fan body sits 1.7 up inside the fan, and the wheel is a child of the body.
			f.Motham = Make("FanBody", f.gameObject, null, 0, 1.7f, 0);
			f.Rekkalu = Make("FanWheel", f.Motham);
		},
		level => Make("Hammer", level, null, 0, 0, 45).AddComponent<HammerLeftRight>().MySutthi = Make("HammerHead", level),
		level => Make("Lift", level, null, 0, 0, 55).AddComponent<LiftToFroLvl2>().Steps = Kids(level, "LiftStep", 3, -30),
		level => Make("Spheres", level).AddComponent<RotToFroBall21>().Spheres = Kids(level, "Sphere", 3, 4),
		level => Make("Spheres", level).AddComponent<RotToFroBall23>().Spheres = Kids(level, "Sphere", 3, -8),
		level => Make("Spheres", level).AddComponent<RotToFroLvl22>().Spheres = Kids(level, "Sphere", 3, 4),
		level => Make("Spheres", level).AddComponent<RotToFroLvl22A>().Spheres = Kids(level, "Sphere", 3, 4),
		level => Make("Horizon", level, null, 0, 0, 65).AddComponent<RotateHorizon>().Steps = Kids(level, "HorizonStep", 1, 0)
	};

	/// <summary>A loading page with its background, and the two pieces that slide in before it.</summary>
	static Image LoadingPage(GameObject canvas, out GameObject[] stuff)
	{
		// The page starts inactive with its background Image disabled. MenuManager.LoadLevelToGame
		// turns both on, reaching the page as the background's parent.
		Image background = Make("LoadingBG", Make("LoadingPage", canvas, active: false)).AddComponent<Image>();
		background.enabled = false;
		// The pieces start 1000 off each side. TargetPos is left at zero, so MoveUIBase.CallStart
		// slides them to local (0, 0, 0).
		stuff = new[] { Make("LoadingLeft", canvas, null, -1000, 0, 0), Make("LoadingRight", canvas, null, 1000, 0, 0) };
		foreach (GameObject piece in stuff) piece.AddComponent<MoveUIBase>();
		return background;
	}

	static GameObject Make(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root.
		go.transform.parent = parent?.transform;
		// The position is set after parenting, so x, y and z are relative to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		// A null tag keeps the object's default tag.
		go.tag = tag ?? go.tag;
		// Activation comes last, once the name, parent, position and tag are set.
		go.SetActive(active);
		return go;
	}

	static GameObject Trigger(string name, GameObject parent, string tag, float z)
	{
		GameObject go = Make(name, parent, tag, 0, 0, z);
		// Each trigger gets a Collider, which Program's enter command hands to the scripts.
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject[] Kids(GameObject parent, string name, int count, float step)
	{
		GameObject[] kids = new GameObject[count];
		// Children are spaced step apart along local x, starting at 0; for example, count 3 with
		// step -30 gives x 0, -30, -60.
		for (int i = 0; i < count; i++) kids[i] = Make(name + i, parent, null, step * i, 0, 0);
		return kids;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}
}
