using UnityEngine;

// The game's levels, as Unity's build settings list its scenes: each builds only the objects that
// the scripts look up or are wired to, with the art left blank.
public static class Levels {
	public static string current;

	public static void Fill() {
		Engine.levels[0] = MainMenu;
		Engine.levels[1] = CarSelect;
		Engine.levels[3] = Help;
		Engine.levels[5] = Loading;
		Engine.levels[6] = Achievements;
	}

	static GameObject Make(string name, GameObject parent = null, string tag = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	// An NGUI button: a collider for the touch, and the script that answers it.
	static T Button<T>(string name, GameObject parent) where T : Component, new() {
		GameObject go = Make(name, parent);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	static Changesence Scene(string name, GameObject parent, Changesence.senceIn to) {
		Changesence button = Button<Changesence>(name, parent);
		button.sencein = to;
		return button;
	}

	public static void MainMenu() {
		current = "main menu";
		GameObject data = Make("globalData", null, "audio");
		data.AddComponent<globalvalue>();
		data.AddComponent<AudioSource>();
		Make("chushi").AddComponent<chushi>().glv = Engine.Prefab(data);

		GameObject panel = Make("Panel1", Make("UI Root (3D)"));
		Scene("main", panel, Changesence.senceIn.main);
		Scene("help", panel, Changesence.senceIn.help);
		Scene("chengjiu", panel, Changesence.senceIn.chengjiu);
		Scene("moregames", panel, Changesence.senceIn.moregames);
		GameObject exit = Make("exit");
		exit.AddComponent<exitload>();
		Scene("appquitenter", exit, Changesence.senceIn.appquitenter);
		Scene("appquitquxiao", exit, Changesence.senceIn.appquitquxiao);
		Changesence exitUI = Scene("exitUI", panel, Changesence.senceIn.exitUI);
		exitUI.UIarr = new[] { Engine.Prefab(exit) };
		exitUI.UIbothpoint = new[] { Make("exitpoint", panel).transform };
		musiconoff music = Button<musiconoff>("music", panel);
		music.UI_misic = music.gameObject.AddComponent<UISprite>();
	}

	public static void CarSelect() {
		current = "car select";
		Scene("back", Make("UI Root (3D)"), Changesence.senceIn.carseclectsfanhui);
	}

	public static void Help() {
		current = "help";
		Scene("back", Make("UI Root (3D)"), Changesence.senceIn.carseclectsfanhui);
	}

	public static void Loading() {
		current = "loading";
		Make("loading").AddComponent<loadingchange>();
		Make("loadingicon").AddComponent<loadingrun>();
	}

	public static void Achievements() {
		current = "achievements";
		Scene("back", Make("UI Root (3D)"), Changesence.senceIn.carseclectsfanhui);
	}
}
