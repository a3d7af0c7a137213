/*
 * Builds the whole scene with the camera and sound objects, the layer roots, the game layer with
 * its round's eight panels, the end and high-score screens, and the title. Load then hands over
 * the adverts and starts the scene. The private static fields are filled as Build goes and read by
 * builders that run later, so the order of Build's steps matters. For example, BuildEndLayer reads
 * boss, which BuildBoss sets inside BuildGame. Actions that need the TaskHandler before it exists
 * wait in links, and BuildGame runs them right after making the handler. The internal helpers make
 * objects at z -0.1 in front of their parent, with boxes, sprites, texts, buttons, tweens and
 * clips.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game's scene in code, as the engine would load it: every object, its components and
/// the references between them, with blank art. World units are 100 screen pixels; the camera
/// sees x -5.12..5.12 and y -3.84..3.84. Scripts are added children first, so that a panel's Start
/// (which hides it) runs after its parts' Start, and the layer scripts that hide whole layers come
/// last.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Each of these fields is set once during Build and read by the builders that run after it.
	/// </summary>
	private static SoundController sound;
	private static tk2dCamera gameCam;
	private static InterstitialHandler interstitials;
	private static PointsController points;
	private static TimeControl time;
	private static BossAnimation boss;
	private static GirlAnimation girl;
	private static TaskHandler taskHandler;
	private static GameObject startLocation;
	private static HighScoreHandler highScores;
	/// <summary>
	/// These are the layer roots made at the start of Build. Their active state at build time
	/// decides what shows first.
	/// </summary>
	private static GameObject title, instructions, game, tasks, complete, gameOver, highScoreLayer, endAdverts;
	/// <summary>
	/// links holds the deferred assignments. Link adds to it, and BuildGame runs the actions and
	/// then empties it.
	/// </summary>
	private static List<System.Action> links = new List<System.Action>();

	/// <summary>
	/// Empties the host, builds the scene of the given round (1 to 3), hands over the adverts and
	/// starts the scene.
	/// </summary>
	public static void Load(int round, string prefsFile, int seed)
	{
		Host.Clear(prefsFile, seed);
		Build(round);
		DeliverAdverts();
		Host.StartScene();
	}

	private static void Build(int round)
	{
		// The camera sits at z -10, so a smaller z places an object nearer to it.
		GameObject cameraObject = Make("Main Camera", null, 0f, 0f);
		cameraObject.transform.localPosition = new Vector3(0f, 0f, -10f);
		cameraObject.AddComponent<Camera>();
		gameCam = cameraObject.AddComponent<tk2dCamera>();
		// The interstitial handler lives on the camera object and is shared with the start buttons
		// and both end layers.
		interstitials = cameraObject.AddComponent<InterstitialHandler>();
		BuildSound();

		// Title, Game, Complete and GameOver start active. Instructions, EndAdverts and HighScores
		// start inactive.
		title = Make("Title", null, 0f, 0f);
		instructions = Make("Instructions", null, 0f, 0f);
		instructions.SetActive(false);
		game = Make("Game", null, 0f, 0f);
		endAdverts = Make("EndAdverts", null, 0f, 0f);
		endAdverts.SetActive(false);
		highScoreLayer = Make("HighScores", null, 0f, 0f);
		// The high-score layer sits at z -3, in front of the other layers.
		highScoreLayer.transform.localPosition = new Vector3(0f, 0f, -3f);
		highScoreLayer.SetActive(false);
		complete = Make("Complete", null, 0f, 0f);
		gameOver = Make("GameOver", null, 0f, 0f);

		// BuildGame runs first because it sets time, points, boss and girl, which the end layers
		// and start buttons read.
		BuildGame(round);
		// BuildEndAdverts and BuildHighScores come before BuildEndLayer, because each end layer
		// takes endAdverts and highScores. BuildTitle comes last because it reads highScores and
		// instructions.
		BuildEndAdverts();
		BuildHighScores();
		BuildEndLayer(complete, "Well done!");
		BuildEndLayer(gameOver, "You're fired!");
		BuildInstructions();
		BuildTitle();
	}

	/// <summary>
	/// Hands the house-advert manager its adverts, as their downloads would: the two end-screen
	/// slots and the more-games screen's three.
	/// </summary>
	private static void DeliverAdverts()
	{
		// There are five slots: the two end-screen slots first, then the three more-games slots.
		string[] slots = { "end1", "end2", "more1", "more2", "more3" };
		for (int i = 0; i < slots.Length; i++)
		{
			AVHouseAd advert = new AVHouseAd();
			// The first two slots, end1 and end2, get 400 by 300 images, and the three more slots
			// get 200 by 100.
			advert.image = i < 2 ? Blank(400, 300) : Blank(200, 100);
			advert.adURL = "com.example." + slots[i];
			AVHouseAdManager.Manager.ImageDownloaded(slots[i], advert);
		}
	}

	private static void BuildSound()
	{
		GameObject music = Make("Music", null, 0f, 0f);
		// The music source goes to the sound controller as bgmClip, while the Sound object keeps a
		// source of its own.
		AudioSource bgm = music.AddComponent<AudioSource>();
		GameObject soundObject = Make("Sound", null, 0f, 0f);
		soundObject.AddComponent<AudioSource>();
		sound = soundObject.AddComponent<SoundController>();
		sound.bgmClip = bgm;
		// Each clip gets a name and a length in seconds and nothing else.
		sound.click = Clip("click", 0.2f);
		sound.emailType = Clip("emailType", 0.2f);
		sound.eyeLashSpring = Clip("eyeLashSpring", 0.4f);
		sound.firedBoss = Clip("firedBoss", 1.5f);
		sound.hairCurler = Clip("hairCurler", 0.4f);
		sound.mobileType = Clip("mobileType", 0.2f);
		sound.sleepCleared = Clip("sleepCleared", 1f);
		sound.taskClick = Clip("taskClick", 0.2f);
		sound.taskComplete = Clip("taskComplete", 1f);
		sound.menuMusic = Clip("menuMusic", 30f);
		sound.gameMusic = Clip("gameMusic", 30f);
	}

	private static void BuildGame(int round)
	{
		// The clock sits at the top left and shows "120" until TimeControl updates it.
		GameObject timeObject = Make("time", game, -4.2f, 3.4f);
		time = timeObject.AddComponent<TimeControl>();
		time.timeText = Text(timeObject, "120");
		GameObject pointsObject = Make("points", game, -2.5f, 3.4f);
		points = pointsObject.AddComponent<PointsController>();
		points.pointText = Text(pointsObject, "0");
		points.timeControl = time;

		// The pause layer covers the whole view, 10.24 by 7.68, at z -4 in front of the game.
		// Tapping its box reaches the PauseLayerButton added below.
		GameObject pauseLayer = Box("PauseLayer", game, 0f, 0f, 10.24f, 7.68f);
		pauseLayer.transform.localPosition = new Vector3(0f, 0f, -4f);
		Text(Make("paused", pauseLayer, 0f, 0f), "Paused: tap to resume");
		pauseLayer.SetActive(false);
		PauseControl pause = Button<PauseControl>("pause", game, 4.5f, 3.4f);
		pause.pauseLayer = pauseLayer;
		pause.timeCntrl = time;
		pauseLayer.AddComponent<PauseLayerButton>().pauseCntrl = pause;

		BuildGirl();
		BuildBoss();
		tasks = Make("Tasks", game, 0f, 0f);
		// All panels are made under Tasks, and the start location is the place a panel is brought
		// to. It sits at z -1.
		startLocation = Make("start", tasks, 0f, 0f);
		startLocation.transform.localPosition = new Vector3(0f, 0f, -1f);
		tk2dButtonScript[] buttons = new tk2dButtonScript[8];
		for (int i = 0; i < 8; i++)
		{
			// The eight buttons run along y -3.3 from x -4.2 in steps of 1.2; for i = 7, -4.2 +
			// 8.4 gives 4.2. Their taskType runs from 1 to 8.
			TaskButton button = Button<TaskButton>("task" + (i + 1), game, -4.2f + 1.2f * i, -3.3f);
			button.GetComponent<tk2dSprite>().SetSprite("gameTaskButton");
			Sprite(Make("icon", button.gameObject, 0f, 0f), "task icon " + (i + 1));
			button.soundControl = sound;
			button.taskType = i + 1;
			buttons[i] = button;
		}
		GameObject brushHolder = Make("Brush", tasks, 0f, 0f);
		GameObject brush = Box("brush", brushHolder, 0f, 0f, 0.4f, 0.4f);
		// The brush keeps a box, but with the box disabled. The brush also starts hidden.
		brush.GetComponent<BoxCollider>().enabled = false;
		Sprite(brush, "brush");
		brush.SetActive(false);
		BrushHandler brushHandler = brushHolder.AddComponent<BrushHandler>();
		brushHandler.cam = gameCam.camera;
		brushHandler.BrushObject = brush;

		// The panels are built before the TaskHandler exists, which is why they register their
		// handler links instead of setting the handler directly.
		Task[] panels = Round(round);
		taskHandler = tasks.AddComponent<TaskHandler>();
		taskHandler.pointControl = points;
		taskHandler.soundControl = sound;
		taskHandler.Boss = boss;
		taskHandler.brushHandler = brushHandler;
		taskHandler.taskButtons = buttons;
		taskHandler.CompleteLayer = complete;
		taskHandler.GameLayer = game;
		taskHandler.TaskPanels = panels;
		// The buttons are stored as tk2dButtonScript, so each is cast back to TaskButton to set
		// taskPanel.
		for (int i = 0; i < 8; i++)
		{
			((TaskButton)buttons[i]).taskPanel = taskHandler;
			panels[i].taskManager = taskHandler;
		}
		// The links are run only now, because taskHandler and Scene.Handler have just been set.
		for (int i = 0; i < links.Count; i++)
		{
			links[i]();
		}
		// Clearing the list stops a later Build from running these actions a second time.
		links.Clear();
		// BuildBoss ran before the TaskHandler was made, so the boss gets its handler here.
		boss.taskHandler = taskHandler;
		pause.boss = boss;
	}

	private static void BuildGirl()
	{
		GameObject girlObject = Make("Girl", game, -2f, 0.5f);
		GameObject typing = Sprite(Make("typing", girlObject, 0f, 0f), "girl typing");
		GameObject mirror = Sprite(Make("mirror", girlObject, 0f, 0f), "girl mirror");
		GameObject giggle = Sprite(Make("giggle", girlObject, 0f, 0f), "girl giggle");
		GameObject yawning = Sprite(Make("yawning", girlObject, 0f, 0f), "girl yawning");
		GameObject happy = Sprite(Make("happy", girlObject, 0f, 0f), "girl happy");
		GameObject fired = Sprite(Make("fired", girlObject, 0f, 0f), "girl fired");
		GameObject computer = Sprite(Make("computer", girlObject, 1f, -0.5f), "computer");
		// The yawn tween is switched back on after Tween turned it off. It still only plays once
		// the yawning object it sits on is shown.
		TweenScale yawn = Tween<TweenScale>(yawning, UITweener.Style.PingPong, 1f);
		yawn.to = new Vector3(1f, 1.1f, 1f);
		yawn.enabled = true;
		// The computer's pulse stays off as Tween left it, and the girl script gets it as
		// ComputerAnim.
		TweenScale screen = Tween<TweenScale>(computer, UITweener.Style.PingPong, 0.5f);
		screen.to = new Vector3(1.05f, 1.05f, 1f);
		Animation leg = happy.AddComponent<Animation>();
		AddClip(leg, "GirlAnim5Leg", 1f, WrapMode.Loop, null);
		// Only the typing pose and the computer start visible.
		mirror.SetActive(false);
		giggle.SetActive(false);
		yawning.SetActive(false);
		happy.SetActive(false);
		fired.SetActive(false);
		girl = girlObject.AddComponent<GirlAnimation>();
		girl.ComputerAnim = screen;
		girl.Anim4Yawn = yawn;
		girl.Anim5Leg = leg;
		girl.Anim1Typing = typing;
		girl.Anim2Mirror = mirror;
		girl.Anim3Giggle = giggle;
		girl.Anim4Yawning = yawning;
		girl.Anim5Happy = happy;
		girl.GirlFired = fired;
	}

	private static void BuildBoss()
	{
		GameObject bossObject = Make("Boss", game, 2.5f, 0.5f);
		GameObject main = Sprite(Make("main", bossObject, 0f, 0f), "boss");
		// The face and the looking face share one spot on the main body, and only the face starts
		// visible.
		GameObject face = Sprite(Make("face", main, 0f, 0.8f), "boss face");
		GameObject look = Sprite(Make("look", main, 0f, 0.8f), "boss looking");
		GameObject alert = Sprite(Make("alert", bossObject, 0f, 1.8f), "alert");
		GameObject fired = Sprite(Make("fired", bossObject, 0f, 0f), "boss firing");
		look.SetActive(false);
		alert.SetActive(false);
		fired.SetActive(false);
		Animation bobble = main.AddComponent<Animation>();
		AddClip(bobble, "WalkBobble", 0.5f, WrapMode.Loop, null);
		Animation walk = bossObject.AddComponent<Animation>();
		// Both walks last four seconds. AddClip puts each end event at the clip's length, so the
		// named method is called when the walk ends.
		AddClip(walk, "BossWalk1", 4f, WrapMode.Once, "WalkAnimationOneFinished");
		AddClip(walk, "BossWalk2", 4f, WrapMode.Once, "WalkAnimationTwoFinished");
		boss = bossObject.AddComponent<BossAnimation>();
		boss.soundControl = sound;
		boss.pointControl = points;
		boss.GirlAnim = girl;
		boss.WalkAnimation = walk;
		boss.BobbleAnimation = bobble;
		boss.lookObject = look;
		boss.NormalFace = face;
		boss.alertObject = alert;
		boss.GameOver = gameOver;
		boss.GameLayer = game;
		boss.MainBoss = main;
		boss.FiredBoss = fired;
	}

	/// <summary>
	/// The round's eight panels, in button order. Task number i is button i + 1.
	/// </summary>
	private static Task[] Round(int round)
	{
		// Any round other than 2 or 3, including 0 or 4, falls through to round 1.
		if (round == 2)
		{
			return new Task[] { Panels.CutOutEggs(0), Panels.EggColouring(1), Panels.EyeLashFlicks(2), Panels.FaceMaskRub(3), Panels.FlowerPetals(4), Panels.HairCurl(5), Panels.IceCream(6), Panels.HairCurlers(7) };
		}
		if (round == 3)
		{
			// Round 3 reuses the EyeLashes panel as its task 7.
			return new Task[] { Panels.Ironing(0), Panels.KnittingDouble(1), Panels.Knitting(2), Panels.MoveObjects(3), Panels.NailPolish(4), Panels.SocialImage(5), Panels.SocialMessage(6), Panels.EyeLashes(7) };
		}
		return new Task[] { Panels.EyeLashes(0), Panels.Email(1), Panels.Nails(2), Panels.Coconut(3), Panels.Cola(4), Panels.Colouring(5), Panels.FaceMask(6), Panels.Drink(7) };
	}

	private static void BuildEndAdverts()
	{
		// The end adverts layer sits at z 1, behind the other layers. The close button is 0.1
		// nearer than it, and the fade is 0.1 further.
		endAdverts.transform.localPosition = new Vector3(0f, 0.3f, 1f);
		GameObject closeAd = Box("close ad", endAdverts, 0f, 0f, 0.3f, 0.3f);
		closeAd.transform.localPosition = new Vector3(0f, 0f, -0.1f);
		closeAd.SetActive(false);
		GameObject fade = Box("Fade", endAdverts, 0f, 0f, 10.24f, 7.68f);
		fade.transform.localPosition = new Vector3(0f, 0f, 0.1f);
		fade.SetActive(false);
		// The layer root gets a renderer and a default-size box, and DynamicAds shows the end
		// slots on it.
		endAdverts.AddComponent<MeshRenderer>();
		endAdverts.AddComponent<BoxCollider>();
		DynamicAds ad = endAdverts.AddComponent<DynamicAds>();
		ad.slotIdReference = "end";
		ad.autoIncrementAd = true;
		ad.isFullScreen = true;
		ad.closeButton = closeAd;
		CloseInterstitialButton close = closeAd.AddComponent<CloseInterstitialButton>();
		close.IntersitialAd = ad;
		close.FadeLayer = fade;
	}

	private static void BuildHighScores()
	{
		Text(Make("heading", highScoreLayer, 0f, 3f), "High scores");
		tk2dTextMesh[] names = new tk2dTextMesh[10];
		tk2dTextMesh[] scores = new tk2dTextMesh[10];
		for (int i = 0; i < 10; i++)
		{
			// The ten rows run from y 2.3 down in steps of 0.45 to -1.75 for the tenth row. Names
			// are at x -1.5 and scores at x 1.5.
			names[i] = Text(Make("name" + (i + 1), highScoreLayer, -1.5f, 2.3f - 0.45f * i), string.Empty);
			scores[i] = Text(Make("score" + (i + 1), highScoreLayer, 1.5f, 2.3f - 0.45f * i), string.Empty);
		}
		Button<HighScoresBackButton>("back", highScoreLayer, 0f, -3f).HighScoresLayer = highScoreLayer;
		highScores = highScoreLayer.AddComponent<HighScoreHandler>();
		highScores.highScoreNames = names;
		highScores.highScoreScores = scores;
		highScores.endAdverts = endAdverts;
		highScores.gameOverLayer = gameOver;
		highScores.completeLayer = complete;
	}

	/// <summary>
	/// The Complete or GameOver layer. Its FinishScoreHandler hides it when the scene starts.
	/// </summary>
	private static void BuildEndLayer(GameObject layer, string heading)
	{
		// This method is called twice, once for Complete and once for GameOver, so each layer gets
		// its own heading, score, buttons and handler.
		Text(Make("heading", layer, 0f, 2.5f), heading);
		tk2dTextMesh score = Text(Make("score", layer, 0f, 1.5f), "0");
		StartButton again = Starter("again", layer, -2.5f);
		// Besides doing what Starter sets up, the again button sends RestartGame to the boss.
		again.targetObject = boss.gameObject;
		again.messageName = "RestartGame";
		// The menu button carries two button scripts: it shows the title and restarts through the
		// boss, and its HighScoresBackButton is given this end layer.
		ShowObjectOnPress menu = Button<ShowObjectOnPress>("menu", layer, 0f, -2.5f);
		menu.soundControl = sound;
		menu.objectToShow = title;
		menu.targetObject = boss.gameObject;
		menu.messageName = "RestartGame";
		menu.gameObject.AddComponent<HighScoresBackButton>().HighScoresLayer = layer;
		HighScoreButton showScores = Button<HighScoreButton>("high scores", layer, 2.5f, -2.5f);
		showScores.soundControl = sound;
		showScores.highScoresLayer = highScoreLayer;
		FinishScoreHandler finish = layer.AddComponent<FinishScoreHandler>();
		finish.interstitalHandler = interstitials;
		finish.scoreText = score;
		finish.pointsControl = points;
		finish.highScores = highScores;
		finish.endAdverts = endAdverts;
	}

	private static void BuildInstructions()
	{
		Text(Make("how to play", instructions, 0f, 1f), "Do your beauty tasks, but don't let the boss see!");
		// Starter sets the instructions layer as the layer this button hides.
		Starter("start", instructions, 0f);
	}

	/// <summary>
	/// A button that starts a round and hides the layer it is on.
	/// </summary>
	private static StartButton Starter(string name, GameObject layer, float x)
	{
		// All start buttons sit at y -2.5. InstructionsLayer is the layer passed in, so on an end
		// layer it is Complete or GameOver.
		StartButton start = Button<StartButton>(name, layer, x, -2.5f);
		start.soundControl = sound;
		start.GameLayer = game;
		start.InstructionsLayer = layer;
		start.TimeCntrl = time;
		start.pointControl = points;
		start.interstitalHandler = interstitials;
		start.BossAnim = boss;
		start.GirlAnim = girl;
		return start;
	}

	private static void BuildTitle()
	{
		// The rating popup sits at z -1 in front of the title and starts hidden.
		GameObject rate = Make("Rate", title, 0f, 0f);
		rate.transform.localPosition = new Vector3(0f, 0f, -1f);
		Text(Make("question", rate, 0f, 1f), "Enjoying the game? Rate it!");
		rate.SetActive(false);
		// Dialog is the object the answer command looks up by name. It starts hidden, and its
		// YesNoDialogBox is added at 1250.
		GameObject dialog = Make("Dialog", title, 0f, 0f);
		dialog.SetActive(false);
		// The parents' note is a 6 by 4 box, so a tap anywhere on it hits its
		// ParentControlHandler.
		GameObject parents = Box("Parents", title, 0f, 0f, 6f, 4f);
		parents.transform.localPosition = new Vector3(0f, 0f, -1f);
		Text(Make("note", parents, 0f, 0f), "For parents: tap to close");
		parents.SetActive(false);
		GameObject moreGames = Make("MoreGames", title, 0f, 0f);
		moreGames.transform.localPosition = new Vector3(0f, 0f, -1f);
		moreGames.SetActive(false);
		// The three advert slots are more1, more2 and more3, at x -3, 0 and 3.
		DynamicAds[] adverts = new DynamicAds[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject advert = Make("advert" + (i + 1), moreGames, -3f + 3f * i, 0.5f);
			advert.AddComponent<MeshRenderer>();
			advert.AddComponent<BoxCollider>();
			adverts[i] = advert.AddComponent<DynamicAds>();
			adverts[i].slotIdReference = "more" + (i + 1);
		}

		InstructionsButton instructionsButton = Button<InstructionsButton>("instructions", title, 0f, -1f);
		MoreGamesButton moreButton = Button<MoreGamesButton>("more games", title, -3f, -2.5f);
		HighScoreButton scoresButton = Button<HighScoreButton>("high scores", title, 0f, -2.5f);
		// The mute button sits at the top right and uses the sprite named muteBtn instead of its
		// default.
		MuteButton mute = Button<MuteButton>("mute", title, 4.5f, 3.2f);
		mute.GetComponent<tk2dSprite>().SetSprite("muteBtn");
		ShowObjectOnPress parentsButton = Button<ShowObjectOnPress>("parents", title, 3f, -2.5f);
		instructionsButton.soundControl = sound;
		instructionsButton.interstitalHandler = interstitials;
		instructionsButton.InstructionsLayer = instructions;
		instructionsButton.TitleLayer = title;
		instructionsButton.moreGames = moreGames;
		instructionsButton.parentScreen = parents;
		moreButton.soundControl = sound;
		scoresButton.soundControl = sound;
		scoresButton.highScoresLayer = highScoreLayer;
		mute.soundControl = sound;
		parentsButton.soundControl = sound;
		parentsButton.objectToShow = parents;
		parents.AddComponent<ParentControlHandler>().soundControl = sound;

		popupScript popup = rate.AddComponent<popupScript>();
		// The rate popup's close button sends closeRate to the popup object itself.
		Send("close", rate, 0f, 0.2f, rate, "closeRate");
		instructionsButton.rateMe = popup;
		YesNoDialogBox dialogBox = dialog.AddComponent<YesNoDialogBox>();
		moreGamesScript moreGamesScreen = moreGames.AddComponent<moreGamesScript>();
		moreGamesScreen.adverts = adverts;
		moreButton.moreGames = moreGamesScreen;
		CloseButton close = Button<CloseButton>("close", moreGames, 4.3f, 2.8f);
		close.soundControl = sound;
		close.closeObject = moreGames;
		close.moreGamesScript = moreGamesScreen;

		// GameStarter is added last on the title and gets the game layer, high scores, popup and
		// dialog.
		GameStarter starter = title.AddComponent<GameStarter>();
		starter.gameLayer = game;
		starter.highScores = highScores;
		starter.popup = popup;
		starter.dialogBox = dialogBox;
	}

	// The parts the panels are built from.

	internal static tk2dCamera GameCamera { get { return gameCam; } }

	internal static SoundController Sound { get { return sound; } }

	/// <summary>
	/// The task handler, once it is made: Link's actions run then.
	/// </summary>
	internal static TaskHandler Handler { get { return taskHandler; } }

	/// <summary>
	/// An action added after BuildGame has run its links waits until the next BuildGame.
	/// </summary>
	internal static void Link(System.Action action)
	{
		links.Add(action);
	}

	/// <summary>
	/// Adds a TaskLayer panel's script and its close button.
	/// </summary>
	internal static T Layer<T>(GameObject panel) where T : TaskLayer, new()
	{
		T layer = panel.AddComponent<T>();
		// The close button sits at the top right, at (4.4, 2.5). Its taskPanel is filled by the
		// link on the next line.
		TaskCloseButton close = Button<TaskCloseButton>("close", panel, 4.4f, 2.5f);
		close.soundControl = sound;
		Link(delegate { close.taskPanel = taskHandler; });
		return layer;
	}

	/// <summary>
	/// An empty panel under Tasks at the start location, or off screen at x 30 for those that move
	/// to the start location when they open. A panel whose Start hides it starts active, so that
	/// Start runs before the first open; so do the two off-screen panels whose Start doesn't
	/// (FaceMaskTask, IceCreamEatingTask), so that their masks are made before a reset. Its script
	/// is added by Task or Layer, after its parts.
	/// </summary>
	internal static GameObject Panel(string name, bool startsActive, bool offScreen)
	{
		GameObject panel = Make(name, tasks, 0f, 0f);
		// Every panel sits at z -1 under Tasks. Panels that move in on opening are placed at x 30,
		// outside the camera's -5.12 to 5.12.
		panel.transform.localPosition = new Vector3(offScreen ? 30f : 0f, 0f, -1f);
		panel.SetActive(startsActive);
		return panel;
	}

	/// <summary>
	/// Adds a Task panel's script with its cleared sign, pulsing tutorial hand and close button.
	/// </summary>
	internal static T Task<T>(GameObject panel, int number) where T : Task, new()
	{
		// The cleared sign is a hidden child at the panel's middle.
		GameObject cleared = Sprite(Make("cleared", panel, 0f, 0f), "cleared");
		cleared.SetActive(false);
		GameObject hand = Hand(panel);
		T task = panel.AddComponent<T>();
		task.startLocation = startLocation;
		task.TaskId = number;
		task.Cleared = cleared;
		task.tutorialHand = hand;
		// A Task's close button sends closeTaskPressed to its own panel. A Layer's close button
		// reaches the handler instead.
		Send("close", panel, 4.4f, 2.5f, panel, "closeTaskPressed");
		return task;
	}

	internal static GameObject Hand(GameObject panel)
	{
		// The tutorial hand sits at (1, -1) on the panel and carries a Pulsate.
		GameObject hand = Sprite(Make("hand", panel, 1f, -1f), "tutorial hand");
		hand.AddComponent<Pulsate>();
		return hand;
	}

	internal static GameObject Make(string name, GameObject parent, float x, float y)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
		{
			obj.transform.parent = parent.transform;
		}
		// Root objects get z 0 and every child gets z -0.1, so each level sits 0.1 nearer the
		// camera than its parent.
		obj.transform.localPosition = new Vector3(x, y, parent == null ? 0f : -0.1f);
		return obj;
	}

	/// <summary>
	/// An object with a box collider w by h, so that it can be hit.
	/// </summary>
	internal static GameObject Box(string name, GameObject parent, float x, float y, float w, float h)
	{
		GameObject obj = Make(name, parent, x, y);
		// The box is 0.1 deep; only w and h come from the caller.
		obj.AddComponent<BoxCollider>().size = new Vector3(w, h, 0.1f);
		return obj;
	}

	internal static GameObject Sprite(GameObject obj, string spriteName)
	{
		obj.AddComponent<tk2dSprite>().SetSprite(spriteName);
		return obj;
	}

	internal static tk2dTextMesh Text(GameObject obj, string text)
	{
		tk2dTextMesh mesh = obj.AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// A sprite drawn from a blank 32 by 32 texture, for the scripts that edit its pixels.
	/// </summary>
	internal static tk2dSprite Textured(GameObject obj, string spriteName)
	{
		obj.AddComponent<MeshRenderer>().material.mainTexture = Blank(32, 32);
		return Sprite(obj, spriteName).GetComponent<tk2dSprite>();
	}

	internal static T Button<T>(string name, GameObject parent, float x, float y) where T : tk2dButtonScript, new()
	{
		// Every button is 1.1 by 0.6, with the sprite named after it; for example, "close" uses
		// "close button".
		GameObject obj = Box(name, parent, x, y, 1.1f, 0.6f);
		Sprite(obj, name + " button");
		return obj.AddComponent<T>();
	}

	/// <summary>
	/// A plain button that sends message to target.
	/// </summary>
	internal static tk2dButtonScript Send(string name, GameObject parent, float x, float y, GameObject target, string message)
	{
		// A plain tk2dButtonScript is used here, with no subclass, so all it does comes from
		// targetObject and messageName.
		tk2dButtonScript button = Button<tk2dButtonScript>(name, parent, x, y);
		button.targetObject = target;
		button.messageName = message;
		return button;
	}

	internal static ProgressBar Bar(GameObject panel)
	{
		// The bar sits at y -2.4 on its panel. Its clipped full sprite is the child "full".
		GameObject bar = Make("progress", panel, 0f, -2.4f);
		GameObject full = Make("full", bar, 0f, 0f);
		tk2dClippedSprite sprite = full.AddComponent<tk2dClippedSprite>();
		sprite.SetSprite("progress full");
		ProgressBar progress = bar.AddComponent<ProgressBar>();
		progress.FullSprite = sprite;
		return progress;
	}

	/// <summary>
	/// A tween that starts off, to be run by the script that owns it.
	/// </summary>
	internal static T Tween<T>(GameObject obj, UITweener.Style style, float duration) where T : UITweener, new()
	{
		T tween = obj.AddComponent<T>();
		tween.style = style;
		tween.duration = duration;
		// A tween made here does nothing until its owner enables it.
		tween.enabled = false;
		return tween;
	}

	internal static void AddClip(Animation animation, string name, float length, WrapMode wrapMode, string endEvent)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrapMode;
		// A null endEvent adds no event, so the clip ends silently.
		if (endEvent != null)
		{
			AnimationEvent animationEvent = new AnimationEvent();
			animationEvent.functionName = endEvent;
			// The event fires at the clip's last moment.
			animationEvent.time = length;
			clip.AddEvent(animationEvent);
		}
		animation.AddClip(clip, name);
	}

	private static AudioClip Clip(string name, float length)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	/// <summary>
	/// A plain white texture.
	/// </summary>
	internal static Texture2D Blank(int width, int height)
	{
		Texture2D texture = new Texture2D(width, height);
		// This sets width times height pixels one at a time; a 32 by 32 texture takes 1024 calls
		// and a 400 by 300 advert takes 120000.
		for (int x = 0; x < width; x++)
		{
			for (int y = 0; y < height; y++)
			{
				texture.SetPixel(x, y, new Color(1f, 1f, 1f, 1f));
			}
		}
		return texture;
	}
}
