// The start: does the engine's part for the scripts in src/. It builds the two scenes that the
// editor's scene files would hold (blank placeholder art), loads scene 0, then reads commands from
// standard input, one a line, each followed by a frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Setup runs first so that scene 0 is live before the first command; Console.ReadLine gives
	/// null at the end of input, which ends the loop.
	/// </summary>
	public static void Main()
	{
		Setup();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// The order of the array fixes the indexes: "load 0" builds the menu scene through Menu, and
	/// "load 1" builds the level scene through Level.
	/// </summary>
	public static void Setup()
	{
		Application.scenes = new (string, Action)[] { ("Menu", Menu), ("Level", Level) };
		Application.LoadLevel(0);
	}

	public static void Run(string line)
	{
		// RemoveEmptyEntries drops repeated spaces, so "click  5 SelectLevel" still gives three
		// words, and a blank line gives none, which FirstOrDefault turns into the null case.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
			case null: break;
			case "load": Application.LoadLevel(int.Parse(words[1])); break;
			// The fourth word is optional; without it, ElementAtOrDefault gives null and Click
			// looks for a method with no parameters.
			case "click": Click(words[1], words[2], words.ElementAtOrDefault(3)); break;
			// In the menu scene, Find prints "unknown object" and returns null, and the ?. skips
			// the rest; in the level scene this shows the SavePoint panel.
			case "crash": Find("GameController")?.GetComponent<GameController>().GameContinuePanel.SetActive(true); break;
			case "finish": GameController.NotifyLevelComplete(new Vector3(float.Parse(words[1]), 0, 0)); break;
			// Together with the frame that follows every command, "wait 6" runs 360 + 1 frames;
			// the count is rounded, so "wait 1.4" runs 84 frames plus that one.
			case "wait": Application.Run(float.Parse(words[1])); break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
		// Also runs after unknown and blank commands, so behaviours created or shown by a command
		// get Start and one Update before the next line is read.
		Application.Run(1 / 60f);
	}

	/// <summary>A scene object by its name, else by the text of its label (a level tile's number),
	/// found even while hidden.</summary>
	public static GameObject Find(string name)
	{
		var all = Object.FindObjectsOfType<GameObject>(true);
		// All live objects are searched by name first and only then by Text, so a tile is reached
		// through its "Number" label; the first match in creation order wins.
		var found = all.FirstOrDefault(g => g.name == name) ?? all.FirstOrDefault(g => g.GetComponent<Text>()?.text == name);
		if (found == null) Console.WriteLine("unknown object: " + name);
		return found;
	}

	/// <summary>What a button's click does: calls that public method on the object's behaviours or on
	/// the GameObject itself, else on its parent's, as a click on a label reaches its button.</summary>
	static void Click(string objectName, string method, string arg)
	{
		var go = Find(objectName);
		if (go == null) return;
		// The first level up the chain that has a public method with that name and argument count
		// wins; Convert.ChangeType turns the word into the parameter's type, so "SetActive true"
		// passes a bool and "OpenLevelSelection 2" an int.
		for (var t = go.transform; t != null; t = t.parent)
			foreach (var target in t.gameObject.GetComponents<MonoBehaviour>().Append<object>(t.gameObject)) {
				var m = target.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null) continue;
				m.Invoke(target, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType) });
				return;
			}
		Console.WriteLine("unknown method: " + objectName + " " + method);
	}

	static void Show()
	{
		Console.WriteLine("-- " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		// Only objects active in the hierarchy are listed, each with the text of any Text on it,
		// followed by every stored pref.
		foreach (var go in Object.FindObjectsOfType<GameObject>(false))
			Console.WriteLine("  " + go.name + string.Concat(go.GetComponents<Text>().Select(t => " \"" + t.text + "\"")));
		foreach (var pref in PlayerPrefs.All) Console.WriteLine("  " + pref.Key + " = " + pref.Value);
	}

	/// <summary>
	/// While a scene builds, Application.loading makes Refresh return at once, so SetParent,
	/// SetActive and AddComponent here fire no Awake or OnEnable; LoadLevel syncs the roots after
	/// the builder returns.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Obj(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Each call creates count new, distinct objects, all named "blank", so no two entries of one
	/// array are the same object.
	/// </summary>
	static T[] Blank<T>(int count) where T : Object, new() =>
		Enumerable.Range(0, count).Select(i => new T { name = "blank" }).ToArray();

	static Image Img(string name, GameObject parent)
	{
		var image = Add<Image>(name, parent);
		image.sprite = Blank<Sprite>(1)[0];
		return image;
	}

	/// <summary>One child for each objectsType list, so the screen's entrance tweens run.</summary>
	static void Entrance(Component screen, out GameObject[] type1, out GameObject[] type2, out GameObject[] type3)
	{
		type1 = new[] { Img("Type1", screen.gameObject).gameObject };
		type2 = new[] { Img("Type2", screen.gameObject).gameObject };
		type3 = new[] { Img("Type3", screen.gameObject).gameObject };
	}

	static void Menu()
	{
		// All pages except Menu and Slider start hidden, so their Awake and OnEnable wait until a
		// command shows them.
		var menu = Add<Menu_BikeMaster>("Menu");
		var world = Add<SelectWorld_BM>("SelectWorld", active: false);
		var levels = Add<LevelSelection_BikeMaster>("LevelSelection", active: false);
		var buttons = Add<LevelButtonsCreator_BM>("LevelButtons", active: false);
		var slider = Add<SliderControllerNew>("Slider");
		var upgrade = Add<UpgradePage_BikeMaster>("Upgrade", active: false);
		Add<SelectMultiPlayerWorld>("MultiPlayerWorlds", active: false);

		world.menuScriptRef = levels.menuScriptRef = menu;
		world.lvlSelection = levels;
		Entrance(world, out world.objectsType1, out world.objectsType2, out world.objectsType3);

		levels.upgradeScriptRef = upgrade;
		levels.levelButtonsCreatorRef = buttons;
		levels.worldSelectionRef = world;
		levels.objs = new[] { levels.gameObject, buttons.gameObject };
		Entrance(levels, out levels.objectsType1, out levels.objectsType2, out levels.objectsType3);
		levels.title = Img("Title", levels.gameObject);
		levels.titleImgs = Blank<Sprite>(5);

		slider.Slider = buttons.gameObject;
		buttons.sliderScriptRef = slider;
		buttons.themsSkins = Blank<Sprite>(10);
		buttons.themsSkins_W2 = Blank<Sprite>(7);
		// This one tile, labelled "1", goes to the creator as buttons.tile; once world 1 is
		// opened, MenuTests expects 15 tiles in lvlButtons.
		var tile = Add<LevelSObject>("Tile", buttons.gameObject);
		// The skin Image sits on the tile itself, beside LevelSObject, whose UpdateSprite swaps
		// its sprite once the level is unlocked.
		tile.skin = tile.gameObject.AddComponent<Image>();
		tile.lockIcon = Img("Lock", tile.gameObject).gameObject;
		tile.lvlNumber = Add<Text>("Number", tile.gameObject);
		tile.lvlNumber.text = "1";
		tile.creator = buttons;
		buttons.tile = tile.gameObject;
	}

	static void Level()
	{
		var game = Add<GameController>("GameController");
		var audio = Add<AudioManager>("AudioManager");
		audio.musicSource = audio.gameObject.AddComponent<AudioSource>();
		audio.musicClips = Blank<AudioClip>(4);
		var sound = Add<SoundManager>("SoundManager");
		sound.bgmSource = sound.gameObject.AddComponent<AudioSource>();
		sound.source1 = sound.gameObject.AddComponent<AudioSource>();
		sound.source3 = sound.gameObject.AddComponent<AudioSource>();
		sound.clips = Blank<AudioClip>(2);
		Add<AdManager>("AdManager");
		Add<BackNavController>("BackNav");
		var effects = Add<GameEffectsControler>("GameEffects");
		effects.particleSystems = new[] { Obj("Burst", effects.gameObject) };
		effects.EndParticleEffects = new[] { Obj("Stars", effects.gameObject), Obj("Stars", effects.gameObject), Obj("Stars", effects.gameObject) };
		// Instantiate adds a second object named "UICamera(Controls)(Clone)", the name the pause
		// test looks up; the original also stays in the scene.
		Object.Instantiate(Obj("UICamera(Controls)"));

		game.levelFailRef = Add<Levelfail>("LevelFail", active: false);
		game.lvlCompleteScriptRef = Add<LevelComplte_BikeMaster>("LevelComplete", active: false);
		var complete = game.lvlCompleteScriptRef.gameObject;
		game.summaryTxts = new[] { Add<Text>("Reward", complete), Add<Text>("Bonus", complete), Add<Text>("Total", complete) };
		var store = Add<StorePage_BM>("Store", active: false);
		game.RateusReff = Add<RateUs_BM>("RateUs", active: false);
		game.RateusReff.msgText = Add<Text>("RateText", game.RateusReff.gameObject);

		var finish = game.multiPlayerFinishRef = Add<MultiPlayerFinish>("MultiPlayerFinish", active: false);
		finish.storePageRef = store;
		finish.Player = Img("Player", Obj("PlayerPanel", finish.gameObject));
		finish.Opponent = Img("Opponent", Obj("OpponentPanel", finish.gameObject));
		finish.PlayerText = Add<Text>("PlayerText", finish.gameObject);
		finish.OpponentText = Add<Text>("OpponentText", finish.gameObject);
		// Prize starts hidden and PrizeText is its child, so the text is hidden with it.
		finish.Prize = Obj("Prize", finish.gameObject, false);
		Add<Text>("PrizeText", finish.Prize);
		Entrance(finish, out finish.objectsType1, out finish.objectsType2, out finish.objectsType3);

		Add<Ingameexit>("ExitPopup");
		var savePoint = Add<SavePointPanel>("SavePoint", active: false);
		savePoint.fillBar = Img("FillBar", savePoint.gameObject);
		game.GameContinuePanel = savePoint.gameObject;
	}
}
