/*
 * Builds every level's objects in code. Fill puts one builder per level index into Engine.levels,
 * and Engine.Frame calls that builder when the level loads. Each builder records its name in
 * current, creates objects through Make, attaches the game's scripts and fills their fields with
 * the objects they need. Objects passed to Engine.Prefab leave the level with all their children
 * and serve only as templates for later copies. Button, Scene and ExitButton put a BoxCollider
 * beside each script, because UICamera passes a press or click on only to an object with an
 * enabled collider.
 */
using UnityEngine;

// The game's levels, as Unity's build settings list its scenes: each builds only the objects that
// the scripts look up or are wired to, with the art left blank.
public static class Levels {
	/// <summary>
	/// Player.Screen prints this name, and Program's loops watch it to notice a level change. A
	/// builder sets it when Engine.Frame runs it at the end of the loading frame, not at the moment
	/// LoadLevel is called.
	/// </summary>
	public static string current;

	public static void Fill() {
		// The key is the index that scripts pass to Application.LoadLevel, and Player.Boot loads
		// 0, so the main menu comes first. Fill must run before the first load, because
		// Engine.Frame looks the index up here and a missing key throws.
		Engine.levels[0] = MainMenu;
		Engine.levels[1] = CarSelect;
		Engine.levels[2] = Race;
		Engine.levels[3] = Help;
		Engine.levels[4] = GameOver;
		Engine.levels[5] = Loading;
		Engine.levels[6] = Achievements;
	}

	/// <summary>
	/// A null parent leaves the object at the root and a null tag keeps the default. The parent
	/// matters later: Engine.Prefab and a non-additive load both start from a root and walk down
	/// through its children.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	// An NGUI button: a collider for the touch, and the script that answers it.
	static T Button<T>(string name, GameObject parent) where T : Component, new() {
		GameObject go = Make(name, parent);
		// Without this collider UICamera ignores presses and clicks, so the button could not be
		// tapped.
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	static Changesence Scene(string name, GameObject parent, Changesence.senceIn to) {
		Changesence button = Button<Changesence>(name, parent);
		// Callers tell Changesence buttons apart by sencein and by any extra fields they set on
		// the script this returns.
		button.sencein = to;
		return button;
	}

	// A button that opens the exit dialog prefab, which asks to quit or to stay.
	static void ExitButton(string name, Changesence.senceIn kind, string dialog, GameObject parent) {
		// The dialog is its own root with its two answer buttons as children, so the Engine.Prefab
		// call below takes all three out of the level together.
		GameObject exit = Make(dialog);
		exit.AddComponent<exitload>();
		Scene("appquitenter", exit, Changesence.senceIn.appquitenter);
		Scene("appquitquxiao", exit, Changesence.senceIn.appquitquxiao);
		Changesence button = Scene(name, parent, kind);
		// After this call the dialog exists only as the prefab held in UIarr, which is a
		// one-element array.
		button.UIarr = new[] { Engine.Prefab(exit) };
		// exitpoint is a second child of parent; UIbothpoint is a one-element array holding its
		// transform.
		button.UIbothpoint = new[] { Make("exitpoint", parent).transform };
	}

	public static void MainMenu() {
		current = "main menu";
		// globalData is tagged audio and becomes a prefab at once, handed to chushi as glv, so
		// only chushi stays in the level. Player.Screen later looks for globalData(Clone), the
		// name that Engine.Copy gives a copy.
		GameObject data = Make("globalData", null, "audio");
		data.AddComponent<globalvalue>();
		data.AddComponent<AudioSource>();
		Make("chushi").AddComponent<chushi>().glv = Engine.Prefab(data);

		// The other builders also make a root named UI Root (3D). Taps find buttons through
		// GameObject.Find, by name or by path.
		GameObject panel = Make("Panel1", Make("UI Root (3D)"));
		Scene("main", panel, Changesence.senceIn.main);
		Scene("help", panel, Changesence.senceIn.help);
		Scene("chengjiu", panel, Changesence.senceIn.chengjiu);
		Scene("moregames", panel, Changesence.senceIn.moregames);
		ExitButton("exitUI", Changesence.senceIn.exitUI, "exit", panel);
		musiconoff music = Button<musiconoff>("music", panel);
		// UI_misic points at a UISprite on the music button's own object.
		music.UI_misic = music.gameObject.AddComponent<UISprite>();
	}

	/// <summary>
	/// Price per car index. Index 0 is never read, because the CarSelect loop skips buying for i ==
	/// 0. Worked case: i = 1 makes buy2, which costs prices[1] = 1000.
	/// </summary>
	static readonly int[] prices = { 0, 1000, 2000, 3000, 5000 };

	// Five showcase cars on a turntable that the host turns; the ray from starthitpos picks the one in front.
	public static void CarSelect() {
		current = "car select";
		GameObject root = Make("UI Root (3D)");
		rayhitselect select = Make("rayhitselect").AddComponent<rayhitselect>();
		select.starthitpos = Make("starthitpos");
		// starthitpos sits at (0, 0.5, -20) with raylength 15. The front showcase at (0, 0.5, -10)
		// is 10 away, within reach. The next one round the circle is at about (9.5, 0.5, -3.1),
		// roughly 19.4 away, out of reach.
		select.starthitpos.transform.position = new Vector3(0, 0.5f, -20);
		select.raylength = 15;
		select.center = Make("center");
		select.listcar = new GameObject[5];
		select.playcars = new GameObject[5];
		GameObject fire = Engine.Prefab(Make("fire"));
		for (int i = 0; i < 5; i++) {
			string car = "car" + (i + 1);
			GameObject show = Make("showcase" + (i + 1), select.center, car);
			// The showcases are children of center, 72° apart on a circle of radius 10 (5 × 72 =
			// 360). For i = 1 the -72° rotation moves (0, 0.5, -10) to about (9.5, 0.5, -3.1).
			// Turning center by +72°, as Program does, brings that one to the front.
			show.transform.position = Quaternion.Euler(new Vector3(0, -72 * i, 0)) * new Vector3(0, 0.5f, -10);
			// Each showcase is tagged with its car's name, car1 to car5, and gets a 2 × 1 × 2 box
			// collider.
			show.AddComponent<BoxCollider>().size = new Vector3(2, 1, 2);
			// playcars[i] is a separate prefab made by PlayerCar, named like showcase i's tag.
			select.playcars[i] = Engine.Prefab(PlayerCar(car));
			// listcar[i] is car i+1's panel under the UI root. It holds a go button and, from the
			// second car on, a buy button and a lock object.
			GameObject panel = select.listcar[i] = Make("carpanel" + (i + 1), root);
			Changesence go = Scene("go" + (i + 1), panel, Changesence.senceIn.carseclectsNext);
			// All five go buttons share the single fire prefab as their effect.
			go.effect = new[] { fire };
			// The first car gets no buy button and no lock.
			if (i == 0) continue;
			Buycar buy = Button<Buycar>("buy" + (i + 1), panel);
			// bT counts from the second car: i = 1 gives value 0 of Buycar.button.
			buy.bT = (Buycar.button)(i - 1);
			buy.carvalue = prices[i];
			// Buycar has separate fields per car, so they are found by name through reflection.
			// For i = 2 these are car2bt (the go button), car2tex (the new lock2) and car2Unclock
			// (the buy button itself). A name Buycar lacks makes GetField return null, and
			// SetValue then throws.
			typeof(Buycar).GetField("car" + i + "bt").SetValue(buy, go.gameObject);
			typeof(Buycar).GetField("car" + i + "tex").SetValue(buy, Make("lock" + (i + 1), panel));
			typeof(Buycar).GetField("car" + i + "Unclock").SetValue(buy, buy.gameObject);
		}
		Scene("back", root, Changesence.senceIn.carseclectsfanhui);
		// The coin label sits on the root's UIvalue. daojishi gets four slots, the length Race
		// fills with its countdown, but here all four stay null.
		UIvalue coins = root.AddComponent<UIvalue>();
		coins.UL_jinbi = Label("coins", root);
		coins.daojishi = new GameObject[4];
	}

	static UILabel Label(string name, GameObject parent) { return Make(name, parent).AddComponent<UILabel>(); }
	static UISprite Sprite(string name, GameObject parent) { return Make(name, parent).AddComponent<UISprite>(); }

	/// <summary>
	/// localPosition is an offset from the parent. With a null parent, as for startposition in
	/// Race, it is a world position.
	/// </summary>
	static GameObject Part(string name, GameObject parent, float x, float y, float z) {
		GameObject part = Make(name, parent);
		part.transform.localPosition = new Vector3(x, y, z);
		return part;
	}

	/// <summary>
	/// A fresh object that becomes a prefab at once and is never part of the level.
	/// </summary>
	static GameObject Prefab(string name, string tag = null) {
		return Engine.Prefab(Make(name, null, tag));
	}

	/// <summary>
	/// The same, with one T component added before the object leaves the level.
	/// </summary>
	static GameObject Prefab<T>(string name) where T : Component, new() {
		GameObject prefab = Make(name);
		prefab.AddComponent<T>();
		return Engine.Prefab(prefab);
	}

	// A player car (the caller makes it a prefab): body, wheels, trails, effects and the coin icons.
	public static GameObject PlayerCar(string name) {
		// The players tag is how Player.Contacts and Program.Race find the running car.
		// Engine.Copy copies tags, so the clone keeps it.
		GameObject car = Make(name, null, "players");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		PlayercarRun run = car.AddComponent<PlayercarRun>();
		run.drag = 40;
		run.changelevel_control = 30;
		run.height = 0.5f;
		run.masscenter = Part("masscenter", car, 0, 0.5f, 0);
		// The wheels sit 1 to either side, 1.5 ahead of or behind the centre and 0.4 up. The brake
		// trails sit below the two rear wheels.
		run.wheelFL = Part("wheelFL", car, -1, 0.4f, 1.5f).AddComponent<WheelCollider>();
		run.wheelFR = Part("wheelFR", car, 1, 0.4f, 1.5f).AddComponent<WheelCollider>();
		run.wheelRL = Part("wheelRL", car, -1, 0.4f, -1.5f).AddComponent<WheelCollider>();
		run.wheelRR = Part("wheelRR", car, 1, 0.4f, -1.5f).AddComponent<WheelCollider>();
		run.TRbrake1 = Part("TRbrake1", car, -1, 0, -1.5f).AddComponent<TrailRenderer>();
		run.TRbrake2 = Part("TRbrake2", car, 1, 0, -1.5f).AddComponent<TrailRenderer>();
		GameObject body = Part("body", car, 0, 0.5f, 0);
		// The body is scaled 2 wide and 4 long, like the traffic cars in Race.
		body.transform.localScale = new Vector3(2, 1, 4);
		body.AddComponent<MeshCollider>();
		// The lines below reach into this array by index, so its order matters. 0 and 2 are the
		// exhausts that get a ParticleEmitter. 4 to 6 are flame1, flame2 and glow, hidden at
		// start. 1, 3, 7 and 8 are prefabs, not children of the car.
		run.effect = new[] {
			Part("exhaust1", car, -0.5f, 0.3f, -2), Prefab<destory>("goldlight"), Part("exhaust2", car, 0.5f, 0.3f, -2),
			Prefab<goldget>("collgold"), Part("flame1", car, -0.5f, 0.3f, -2), Part("flame2", car, 0.5f, 0.3f, -2),
			Part("glow", car, 0, 0, 0), Prefab<destory>("crash"), Prefab<destory>("shield") };
		run.effect[0].AddComponent<ParticleEmitter>();
		run.effect[2].AddComponent<ParticleEmitter>();
		for (int i = 4; i <= 6; i++) run.effect[i].SetActive(false);
		run.goldarr = new GameObject[12];
		for (int i = 0; i < 12; i++) {
			// Twelve icons: index 0 is goldicon, 11 is minusgold, and 1 to 10 are chengjiu1 to
			// chengjiu10. Indexes 0 and 11 get GGold set to gold; the rest get chengjiu.
			run.goldarr[i] = Make(i == 0 ? "goldicon" : i == 11 ? "minusgold" : "chengjiu" + i);
			run.goldarr[i].AddComponent<goldget>().GGold = i == 0 || i == 11 ? goldget.getgold.gold : goldget.getgold.chengjiu;
			// Each icon becomes a prefab straight away. The TweenPosition added to goldarr[0]
			// later still lands on the prefab object itself, so any copy made afterwards has it.
			Engine.Prefab(run.goldarr[i]);
		}
		run.goldarr[0].AddComponent<TweenPosition>();
		testjump jump = car.AddComponent<testjump>();
		// testjump shares masscenter with PlayercarRun, and jumppoint sits 1.5 ahead at ground
		// level.
		jump.sss = run.masscenter;
		jump.sss2 = Part("jumppoint", car, 0, 0, 1.5f);
		// clean sits 10 behind the car's centre. Player.Contacts checks 10 to either side of it
		// for coins, the whole road's width.
		Part("clean", car, 0, 0.5f, -10).AddComponent<clean>();
		return car;
	}

	static AudioSource Sound(GameObject on) { return on.AddComponent<AudioSource>(); }

	// The endless race: the car comes from the chosen prefab (instantiateget, made first so that the
	// others find it), the road, coins, traffic and sky from mapmanger, the HUD from UIvalue.
	public static void Race() {
		current = "race";
		Make("instantiateget").AddComponent<instantiateget>();
		Make("carshuxing").AddComponent<carshuxing>();
		GameObject playcamera = Make("playcamera", null, "playcamera");
		GameObject view = Make("MainCamera", playcamera, "MainCamera");
		view.AddComponent<Camera>();
		view.AddComponent<MotionBlur>();
		camerashetup follow = view.AddComponent<camerashetup>();
		follow.cameras = view;
		follow.juli = 8;
		follow.heights = 4;
		GameObject audio1 = Make("audio1", null, "audio1");
		soundcontrol sounds = audio1.AddComponent<soundcontrol>();
		// Seven separate AudioSources on one object, one for each soundcontrol field.
		sounds.gold = Sound(audio1); sounds.wind = Sound(audio1); sounds.coll = Sound(audio1); sounds.jiasu = Sound(audio1);
		sounds.baoxiao = Sound(audio1); sounds.breakcar = Sound(audio1); sounds.alarm = Sound(audio1);

		GameObject root = Make("UI Root (3D)");
		GameObject ui = Make("Camera", root);
		Make("Panel", ui);
		Make("GameObject", Make("Panel2", ui));
		GameObject audio = Make("audio", ui);
		// Five more AudioSources that no field here refers to.
		for (int i = 0; i < 5; i++) Sound(audio);
		Make("max10000", root);
		Make("jindeng", root).AddComponent<UISpriteAnimation>().enabled = false;

		mapmanger map = root.AddComponent<mapmanger>();
		map.maps = new GameObject[3];
		map.goldgroup = new GameObject[3];
		map.goldbothposition = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject road = Make("road" + (i + 1));
			// Each road piece is 20 wide and 500 long. The ground box, centred at z = -250 with
			// length 500, spans z = 0 to -500, and point, tagged instantiatepoint, marks its
			// middle.
			BoxCollider ground = Part("ground", road, 0, 0, 0).AddComponent<BoxCollider>();
			ground.center = new Vector3(0, -0.5f, -250);
			ground.size = new Vector3(20, 1, 500);
			Part("point", road, 0, 0, -250).tag = "instantiatepoint";
			map.maps[i] = Engine.Prefab(road);
			GameObject golds = Make("golds" + (i + 1));
			for (int k = 0; k < 5; k++) {
				// Coin group i puts five coins in one lane at x = 3i - 3 (-3, 0 or 3), 5 apart
				// along z from 0 to 20. Group 3 (i = 2) lies at x = 3.
				GameObject coin = Part("gold", golds, 3 * i - 3, 0.3f, 5 * k);
				// Player.Touch reports objects tagged gold to the car as triggers.
				coin.tag = "gold";
				coin.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
				coin.AddComponent<goldtag>();
			}
			map.goldgroup[i] = Engine.Prefab(golds);
			// goldposition1 to 3 stay in the level under the root, at z = -400, -300 and -200.
			map.goldbothposition[i] = Part("goldposition" + (i + 1), root, 0, 0, -400 + 100 * i);
		}
		map.AIcargroup = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Player.Touch reports npc-tagged objects as collisions rather than triggers, and
			// Program.Steer keeps away from them.
			GameObject npc = Make("npc" + (i + 1), null, "npc");
			npc.transform.localScale = new Vector3(2, 1, 4);
			npc.AddComponent<AIcar>();
			npc.AddComponent<Rigidbody>();
			npc.AddComponent<MeshCollider>();
			GameObject wheel = Part("wheel", npc, 0, -0.3f, 0.3f);
			wheel.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			wheel.AddComponent<WheelCollider>();
			map.AIcargroup[i] = Engine.Prefab(npc);
		}
		map.effect_jiasu = Make("effect_jiasu");
		// baoxiang is filled in first and then made a prefab. Its box child leaves the level with
		// it, and map.baoxiang still refers to the prefab.
		map.baoxiang = Make("baoxiang", null, "baoxiang");
		map.baoxiang.AddComponent<BoxCollider>();
		map.baoxiang.AddComponent<baoxiang>().box = Make("box", map.baoxiang);
		Engine.Prefab(map.baoxiang);
		map.daojuhuodeAnimation = new[] { Prefab<goldget>("gotcitie"), Prefab<goldget>("gotjindeng"), Prefab<goldget>("gotsheld") };
		map.SkyMaterial = new Material[4];
		// Four empty named materials; the first becomes the skybox at start.
		for (int i = 0; i < 4; i++) map.SkyMaterial[i] = new Material { name = "sky" + (i + 1) };
		RenderSettings.skybox = map.SkyMaterial[0];

		UIvalue hud = root.AddComponent<UIvalue>();
		hud.UL_time = Label("time", ui);
		hud.UL_distance = Label("distance", ui);
		hud.UL_defen = Label("golds", ui);
		hud.UL_LED = Label("speed", ui);
		hud.UL_lifes = Label("lifes", ui);
		hud.UL_jindengNUM = Label("jindengnum", ui);
		hud.UL_citieNUM = Label("citienum", ui);
		hud.UL_sheldNUM = Label("sheldnum", ui);
		hud.leftprogress = Sprite("leftrpm", ui);
		hud.rightprogress = Sprite("rightrpm", ui);
		hud.UL_chongci = Sprite("rush", ui);
		hud.daojuMask = new[] { Sprite("jindengmask", ui), Sprite("citiemask", ui) };
		hud.UL_huoyanAnimation = Sprite("flame", ui).gameObject;
		// startposition has no parent, so these are world coordinates.
		hud.startposition = Part("startposition", null, 0, -0.01f, -477.509f);
		hud.daojishi = new GameObject[4];
		// Countdown objects named 3, 2, 1 and go, kept in that order in daojishi, each with
		// jishi321 and all hidden at start.
		string[] countdown = { "3", "2", "1", "go" };
		for (int i = 0; i < 4; i++) {
			hud.daojishi[i] = Make(countdown[i], ui);
			hud.daojishi[i].AddComponent<jishi321>();
			hud.daojishi[i].SetActive(false);
		}

		// UP and Down share careffect and differ in PDU. Only UP gets a jiasu child, and Program
		// presses it by name.
		careffect boost = Button<careffect>("UP", ui);
		boost.PDU = careffect.powerdownup.UP;
		boost.jiasu = Make("jiasu", boost.gameObject);
		Button<careffect>("Down", ui).PDU = careffect.powerdownup.Down;
		// The three item buttons share daojushiyong and are told apart by DJS.
		Button<daojushiyong>("jingdeng", ui).DJS = daojushiyong.daojus.jingdeng;
		Button<daojushiyong>("citie", ui).DJS = daojushiyong.daojus.citie;
		Button<daojushiyong>("sheld", ui).DJS = daojushiyong.daojus.sheld;

		GameObject pause = Make("stop", ui);
		// stopshow sits on the HUD and fanhuiyouxi inside the pause panel; both get the panel as
		// stopUI.
		Scene("stopshow", ui, Changesence.senceIn.stopshow).stopUI = pause;
		Scene("fanhuiyouxi", pause, Changesence.senceIn.fanhuiyouxi).stopUI = pause;
		Scene("restart", pause, Changesence.senceIn.restart);
		Scene("stopfanhuimain", pause, Changesence.senceIn.stopfanhuimain);
		GameObject helpcamera = Make("helpcamera");
		helpcamera.AddComponent<Camera>();
		// Both help buttons get both cameras. playinghelp sits in the pause panel, helpback on
		// helpcamera.
		foreach (Changesence help in new[] { Scene("playinghelp", pause, Changesence.senceIn.playinghelp), Scene("helpback", helpcamera, Changesence.senceIn.playingcense) }) {
			help.playingCamera = playcamera;
			help.pausehelpCamera = helpcamera;
		}
		// These objects are hidden only after their buttons exist. Until they are shown, their
		// children are not active in the hierarchy, so UICamera ignores those buttons.
		helpcamera.SetActive(false);
		pause.SetActive(false);

		// The race's exit dialog is named exit2, apart from the main menu's exit.
		ExitButton("gammingAPPquit", Changesence.senceIn.gammingAPPquit, "exit2", ui);
	}

	// Added over the race when the golds run out.
	public static void GameOver() {
		current = "game over";
		// This panel reuses the restart and stopfanhuimain names that the race's pause panel
		// already has.
		GameObject panel = Make("gameover");
		gameoverUIvalue over = panel.AddComponent<gameoverUIvalue>();
		over.UI_distance = Label("distance", panel);
		over.UI_time = Label("time", panel);
		over.UI_gold = Label("gold", panel);
		Scene("restart", panel, Changesence.senceIn.restart);
		Scene("stopfanhuimain", panel, Changesence.senceIn.stopfanhuimain);
	}

	public static void Help() {
		current = "help";
		// This back button carries the same value, carseclectsfanhui, as the car select's back
		// button.
		Scene("back", Make("UI Root (3D)"), Changesence.senceIn.carseclectsfanhui);
	}

	public static void Loading() {
		current = "loading";
		Make("loading").AddComponent<loadingchange>();
		Make("loadingicon").AddComponent<loadingrun>();
	}

	/// <summary>
	/// Each badge is a chengjiuUI button with a disabled TweenColor, hidden at build and so not
	/// tappable until something shows it.
	/// </summary>
	static GameObject Badge(string name, GameObject parent, chengjiuUI.UBtype kind) {
		chengjiuUI badge = Button<chengjiuUI>(name, parent);
		badge.UBT = kind;
		badge.gameObject.AddComponent<TweenColor>().enabled = false;
		badge.gameObject.SetActive(false);
		return badge.gameObject;
	}

	// Eight badges, shown once earned.
	public static void Achievements() {
		current = "achievements";
		GameObject root = Make("UI Root (3D)");
		chengjiuUImanger badges = root.AddComponent<chengjiuUImanger>();
		badges.BT10000 = Badge("10000", root, chengjiuUI.UBtype.gold10000);
		badges.bt20000 = Badge("20000", root, chengjiuUI.UBtype.gold20000);
		badges.bt50000 = Badge("50000", root, chengjiuUI.UBtype.gold50000);
		badges.bt100000 = Badge("100000", root, chengjiuUI.UBtype.gold100000);
		badges.bt200000 = Badge("200000", root, chengjiuUI.UBtype.gold200000);
		badges.bt5000000 = Badge("5000000", root, chengjiuUI.UBtype.gold5000000);
		badges.anycar = Badge("anycar", root, chengjiuUI.UBtype.anycar);
		badges.threecars = Badge("threecars", root, chengjiuUI.UBtype.threecar);
		// The back button again uses carseclectsfanhui, as on the help screen.
		Scene("back", root, Changesence.senceIn.carseclectsfanhui);
	}
}
