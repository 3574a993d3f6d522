// Builds the game's scene as Unity would load it: every object, component, name, child order and
// field link that the scripts find or bind, the prefabs of both pools, and the placeholder art,
// sounds and animator controllers under the resource paths the scripts load. Art and sounds are
// blank placeholders. Overlays lie in front of the HUD (lower z), and no overlay button lies over
// a HUD button.
using System.Linq;
using UnityEngine;

public static class GameScene
{
	/// <summary>
	/// Unloads what was there, builds the scene and wakes it. myAdsUrl points MyAds at the partner
	/// list; null keeps the URL the script names.
	/// </summary>
	public static void Build(string myAdsUrl = null)
	{
		// Unload runs first so an earlier build's objects and resources are gone, and resources
		// are registered before any object is made.
		Engine.Unload();
		AddResources();

		// The camera at z -10 keeps its default orientation and looks along +z, so lower z is
		// nearer to it; overlays at z 0 or 1 lie in front of state screens at z 5.
		GameObject camera = Make("Main Camera", null, 0, 0, -10);
		camera.AddComponent<Camera>();

		MyEvent myEvent = Make("MyEvent", null, 0, 0).AddComponent<MyEvent>();
		GameObject allGame = Make("AllGame", null, 0, 0);
		// The tracker goes on the same object as AllGame and is linked through its googleAnalytics
		// field.
		allGame.AddComponent<AllGame>().googleAnalytics = allGame.AddComponent<GoogleAnalyticsV4>();
		Make("SaveGame", null, 0, 0).AddComponent<SaveGame>();
		Make("DataGame", null, 0, 0).AddComponent<DataGame>();
		BuildSound();
		Make("Ads", null, 0, 0).AddComponent<Ads>();
		Make("facebookAds", null, 0, 0).AddComponent<facebookAds>();
		// The pool order gives each prefab its index: 0 enemy, 1 floating text, 2 missile, 3 army
		// unit, 4 hit effect, 5 worker. Inserting or reordering entries shifts every index after
		// it.
		Make("PoolPlayer", null, 0, 0).AddComponent<PoolPlayer>().Pool = new GameObject[] {
			Actor("Enemy", "Enemy"), TextPrefab(), MissilePrefab(), Actor("Player", "Player"), EffectPrefab(), WorkerPrefab()
		};
		// Range 0 to 3 passes each style to SkillPrefab, so Pool[i] is the prefab named Skill plus
		// i; for example, Pool[2] is Skill2.
		Make("PoolSkill", null, 0, 0).AddComponent<PoolSkill>().Pool = Enumerable.Range(0, 4).Select(SkillPrefab).ToArray();
		Make("EffectObject", null, 0, 0).AddComponent<EffectObject>();
		// TextDialog sits at z 1, in front of the state screens at z 5, and its BG sprite is a
		// child at the same spot.
		GameObject textDialog = Make("TextDialog", null, 0, 0, 1);
		textDialog.AddComponent<tk2dTextMesh>();
		textDialog.AddComponent<MeshRenderer>();
		textDialog.AddComponent<TextDialog>();
		Sprite("BG", textDialog.transform, 0, 0);
		Make("StartAppBackPlugin", null, 0, 0).AddComponent<StartAppBackPlugin>();

		// Each state screen root sits at z 5, behind the overlays, and each of the roots built
		// here and below ends up in myEvent._ListState.
		GameObject logo = Make("Logo", null, 0, 0, 5);
		logo.AddComponent<SpriteRenderer>();
		logo.AddComponent<StateLogo>();
		GameObject loading = Make("LoadingLogo", null, 0, 0, 5);
		loading.AddComponent<StateLoadingLogo>();
		// The loading screen's only button is 17 by 10, centred on the origin, far larger than the
		// default 1 by 1 collider.
		Button("BGLoadingLogo", loading.transform, 0, 0, 17, 10);
		GameObject menu = Make("MainMenu", null, 0, 0, 5);
		menu.AddComponent<StateMainMenu>();
		Button("Play", menu.transform, 0, -2, 3, 1);
		GameObject select = BuildSelectLevel();
		GameObject play = BuildPlayGame();
		GameObject update = BuildUpdateSkill();
		GameObject winLose = Make("WinLose", null, 0, 0, 0);
		// _spr holds Win at index 0 and Lose at index 1. WinLose sits at z 0, in front of the
		// overlays at z 1.
		winLose.AddComponent<StateWinLose>()._spr = Sprites("Win", "Lose");
		Sprite("Result", winLose.transform, 0, 1);
		GameObject pause = BuildPause();
		BuildMyAds(myAdsUrl);
		BuildShops();

		Game game = Make("Game", null, 0, 0).AddComponent<Game>();
		// PlayerTemp and Tay start at -100, -100, far from the camera at the origin.
		game._PlayerTemp = Sprite("PlayerTemp", null, -100, -100, 1);
		// Element sprites go in the order Fire, Poison, Wind, Ice, the same order as the style
		// tables in Define.PlayerSkill. cActor._Element and _Bonusdame5Hanh use this order too.
		game._PlayerTemp.AddComponent<PlayerTemp>().spr = Sprites("Fire", "Poison", "Wind", "Ice");
		Sprite("Range", game._PlayerTemp.transform, 0, 0);
		// GameObject.Find returns only active objects, so these lookups need IconLinh and
		// VideoAdsGold to be already built and active, which BuildPlayGame above ensures. Moving
		// these lines above that call would leave the fields null.
		game._IconLinh = GameObject.Find("IconLinh");
		game._StateUpdateSkill = update;
		game._StateWinLose = winLose;
		game._VideoGold = GameObject.Find("VideoAdsGold");
		game._Tay = Sprite("Tay", null, -100, -100, 0);

		// These are eight state roots, and reordering this array changes the index at which each
		// root sits.
		myEvent._ListState = new GameObject[] { logo, loading, menu, select, play, update, winLose, pause };
		Make("MainGame", null, 0, 0).AddComponent<MainGame>();
		// Load runs last, so the scene wakes only after every field link above is set.
		Engine.Load();
	}

	static void AddResources()
	{
		// Registers 24 blank sprites, Skill0 to Skill23, all under the single path
		// Sprite/Menu/Fire.
		for (int i = 0; i < 24; i++)
			Engine.AddResource("Sprite/Menu/Fire", Sprites("Skill" + i)[0]);
		// One controller object is shared by every path registered below, enemy and player style
		// alike.
		RuntimeAnimatorController actor = new RuntimeAnimatorController();
		actor.name = "Actor";
		// Clip 1 carries the event names StartAtt at 0.25 and EndAtt at 0.5, and clip 3 carries
		// EndDie at 0.5. Clips 0 and 2 pass true, the other two false.
		actor.AddClip(0, 0.6f, true).AddClip(2, 0.6f, true)
			.AddClip(1, 0.5f, false, new AnimationEvent(0.25f, "StartAtt"), new AnimationEvent(0.5f, "EndAtt"))
			.AddClip(3, 0.5f, false, new AnimationEvent(0.5f, "EndDie"));
		// Registers one path per distinct value in column cActor._ANIM of DataEnemy, so a row with
		// a new value needs no change here. Distinct keeps a value that is repeated across rows
		// from being registered twice.
		foreach (int anim in Define.DataEnemy.Select(row => row[cActor._ANIM]).Distinct())
			Engine.AddResource("Sprite/Enemy/" + anim + "/Enemy", actor);
		// Only styles 0, 1, 2 and 4 get a Cung controller; a style outside this list has none
		// registered.
		foreach (int style in new int[] { 0, 1, 2, 4 })
			Engine.AddResource("Sprite/Player/Z" + style + "/Cung", actor);
	}

	static void BuildSound()
	{
		Sound sound = Make("Sound", null, 0, 0).AddComponent<Sound>();
		// Music and Sfx are separate children, each with its own AudioSource.
		sound._Music = Make("Music", sound.transform, 0, 0).AddComponent<AudioSource>();
		sound._Sfx = Make("Sfx", sound.transform, 0, 0).AddComponent<AudioSource>();
		// Clips are named by prefix and index: bg0; fx0 to fx9; battle0 to battle6.
		sound._SoundBG = Clips("bg", 1);
		sound._SoundFX = Clips("fx", 10);
		sound._SoundFXLoop = Clips("battle", 7);
	}

	static GameObject BuildSelectLevel()
	{
		GameObject select = Make("SelectLevel", null, 0, 0, 5);
		StateSelectLevel state = select.AddComponent<StateSelectLevel>();
		GameObject list = Make("ListIcon", select.transform, 0, 0);
		// Ten level buttons named 0 to 9 sit in two rows of five, with x = -4 + 2 * (i % 5) and y
		// 1.5 for the first five, -1 for the rest. For example, i = 7 gives x 0, y -1. Each button
		// has a Text child.
		for (int i = 0; i < 10; i++)
			Text("Text", Button("" + i, list.transform, -4 + 2 * (i % 5), i < 5 ? 1.5f : -1).transform, 0, 0);
		// Page arrows sit at x 7 and -7.
		state.NextPage = Button("R", select.transform, 7, 0);
		state.PrePage = Button("L", select.transform, -7, 0);
		// Both leaderboard buttons carry a GooglePlay component.
		Button("Leaderboard", select.transform, -2, -3.5f).AddComponent<GooglePlay>();
		Button("Leaderboard1", select.transform, 2, -3.5f).AddComponent<GooglePlay>();
		return select;
	}

	/// <summary>
	/// The gameplay screen and its HUD, placed for the camera at x -2.5: a top and a bottom bar,
	/// both clear of the field where units stand and fight.
	/// </summary>
	static GameObject BuildPlayGame()
	{
		// The root is offset to x -2.5, so each HUD child's position is relative to it; for
		// example, a child at local x 8 sits at world x 5.5.
		GameObject play = Make("PlayGame", null, -2.5f, 0, 5);
		play.AddComponent<StatePlayGame>();
		Transform hud = play.transform;
		// The top bar runs along y 4.4 from x -8 to 8, and each counter's text sits 0.8 to the
		// right of its icon.
		Text("TextCoin", Button("COIN", hud, -8, 4.4f).transform, 0.8f, 0);
		GameObject energy = Button("ENERGY", hud, -5.5f, 4.4f);
		// IconE gets a 0.5 by 0.5 collider, then its local z is set to 0.1, just behind the ENERGY
		// sprite that is its parent. Button itself always places at z 0.
		Button("IconE", energy.transform, 0, 0, 0.5f, 0.5f).transform.localPosition = new Vector3(0, 0, 0.1f);
		Text("TextE", energy.transform, 0.8f, 0);
		Text("TextDiamond", Button("DIAMOND", hud, -3, 4.4f).transform, 0.8f, 0);
		Text("TextTimeNextLV", hud, -0.5f, 4.4f);
		Button("VideoAdsGold", hud, 2.5f, 4.4f).AddComponent<VideoGold>();
		Button("FreeDiamonNew", hud, 4.5f, 4.4f);
		Text("TextSpeedGame", Button("X", hud, 6.3f, 4.4f).transform, 0, 0);
		Button("IconPause", hud, 8, 4.4f);

		// The bottom bar runs along y -4.3, and the cost text sits 0.7 below its buy button.
		Text("TextCostDan", Button("IconBuyDan", hud, -8, -4.3f).transform, 0, -0.7f);
		// IconLinh holds four buttons named 0 to 3, at x -6, -4.7, -3.4 and -2.1; Game finds this
		// parent by name in Build.
		GameObject linh = Make("IconLinh", hud, 0, 0);
		for (int i = 0; i < 4; i++)
			Button("" + i, linh.transform, -6 + 1.3f * i, -4.3f);
		Text("TextCostPlayer", hud, -4, -3.6f);
		Button("IconUpdateSkill", hud, -1, -4.3f);
		return play;
	}

	static GameObject BuildUpdateSkill()
	{
		// The upgrade overlay at z 1 lies in front of PlayGame at z 5.
		GameObject update = Make("UpdateSkill", null, 0, 0, 1);
		StateUpdateSkill state = update.AddComponent<StateUpdateSkill>();
		Transform t = update.transform;
		GameObject heroes = Make("Heroes", t, 0, 0);
		string[] names = { "Lina", "Fu", "Kaka", "Rylai" };
		for (int i = 0; i < 4; i++)
			Button(names[i], heroes.transform, -4.5f + 3 * i, 2.8f);
		GameObject icons = Make("IconSkill", t, 0, 0);
		for (int i = 0; i < 5; i++)
			Text("Text", Make("Level", Sprite("Icon" + i, icons.transform, -4 + 2 * i, 1.2f).transform, 0, -0.6f).transform, 0, 0);
		GameObject info = Make("InfomationSkill", t, 0, 0);
		string[] stats = { "Att", "Speed", "Range", "Blood", "Special" };
		for (int i = 0; i < 5; i++)
			Text("Text", Sprite(stats[i], info.transform, -3, -0.8f - 0.5f * i).transform, 0.5f, 0);
		Text("Text", Button("BGCoin", t, 0, 0).transform, 0, 0);
		state.PopUpUpdate = Make("PopUpUpdate", t, 0, 0);
		Transform popUp = state.PopUpUpdate.transform;
		Button("BGUpdateX", popUp, -2.5f, -2.2f, 2, 1);
		Button("BGUpdate100", popUp, 2.5f, -2.2f, 2, 1);
		Button("IconClosePopUpSkill", popUp, 0, -3.2f);
		state.textUpdatePercent = Text("TextUpdatePercent", popUp, 0, -1.4f);
		// The two cost texts take the positions of BGUpdateX and BGUpdate100, so each price sits
		// on its button.
		state.textCostePercent = Text("TextCostPercent", popUp, -2.5f, -2.2f);
		state.textCost100 = Text("TextCost100", popUp, 2.5f, -2.2f);
		// Bonus and Malus each get a Text child through the loop below.
		state._GO5Hanh = new GameObject[] { Sprite("Bonus", t, 6, 1), Sprite("Malus", t, 6, -0.5f) };
		foreach (GameObject g in state._GO5Hanh)
			Text("Text", g.transform, 0.5f, 0);
		state._Bonusdame5Hanh = Sprites("Fire", "Poison", "Wind", "Ice");
		Button("IconCloseUpdateSkill", t, 7.5f, 2.8f);
		return update;
	}

	static GameObject BuildPause()
	{
		GameObject pause = Make("PauseGame", null, 0, 0, 1);
		// SoundOnOFF holds SoundOn at index 0 and SoundOff at index 1, and both labels start with
		// the On text.
		pause.AddComponent<StatePauGame>().SoundOnOFF = Sprites("SoundOn", "SoundOff");
		Text("Text", Button("IconMusic", pause.transform, -2, 1.5f).transform, 0, -0.7f, "Music : On");
		Text("Text", Button("IconSfx", pause.transform, 2, 1.5f).transform, 0, -0.7f, "Sfx    : On");
		Button("Rating", pause.transform, -3, -0.5f);
		Button("Leader", pause.transform, 0, -0.5f);
		Button("Exit", pause.transform, 3, -0.5f);
		Button("IconClose", pause.transform, 0, -2.5f);
		return pause;
	}

	static void BuildMyAds(string url)
	{
		// The panel starts at x 100, away from the other screens built near the origin.
		GameObject panel = Make("MyAds", null, 100, 0, 1);
		MyAds myAds = panel.AddComponent<MyAds>();
		if (url != null)
			myAds.url = url;
		myAds._ListGame = Make("ListGame", panel.transform, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			// Three rows sit at y 2.4, 1.1 and -0.2, each a 5 by 1 button. Its Install button at
			// local x 4.5 and Check at 3.2 lie beyond the row collider's right edge at 2.5, so a
			// tap there does not also hit the row.
			GameObject row = Button("Game" + i, myAds._ListGame.transform, -2, 2.4f - 1.3f * i, 5, 1);
			Text("Text", Button("Install", row.transform, 4.5f, 0).transform, 0, 0);
			Sprite("Check", row.transform, 3.2f, 0);
			Text("name", row.transform, 0, 0);
		}
		myAds.FBShare = Button("FBShare", panel.transform, -3, -2);
		Text("Text", myAds.FBShare.transform, 0, -0.7f);
		// AdsVideo is both linked as UnitAds and given its own AdsVideo component.
		myAds.UnitAds = Button("AdsVideo", panel.transform, 3, -2);
		myAds.UnitAds.AddComponent<AdsVideo>();
		Button("IconCloseMyAds", panel.transform, 7.5f, 2.8f);
	}

	static void BuildShops()
	{
		GameObject shop = Make("IAP", null, 0, 0, 1);
		GameObject packs = Make("ListPack", shop.transform, 0, 0);
		// There is one pack per entry of IAP_PACK_CASH, spaced 3 apart from x -4.5; three entries
		// would sit at -4.5, -1.5 and 1.5.
		for (int i = 0; i < DataGame.IAP_PACK_CASH.Length; i++)
			Pack("PackCash" + i, packs.transform, -4.5f + 3 * i, 0.5f);
		Button("IconCloseIAP", shop.transform, 7.5f, 2.8f);
		// IAP.Awake labels the rows through _ListPack, so the link and all rows must exist before
		// the scene wakes.
		shop.AddComponent<IAP>()._ListPack = packs;

		GameObject coinShop = Make("IAPCoin", null, 0, 0, 1);
		GameObject coins = Make("ListCoin", coinShop.transform, 0, 0);
		GameObject energy = Make("ListEnergy", coinShop.transform, 0, 0);
		// Coin and energy rows are both counted from IAP_PACK_COIN1, so the two lists always have
		// equal row counts, as IAP_COIN1 indexes both with the same i. Coin rows sit at y 1.5 and
		// energy rows at -1.5.
		for (int i = 0; i < DataGame.IAP_PACK_COIN1.Length; i++)
		{
			Pack("PackCoin" + i, coins.transform, -4.5f + 3 * i, 1.5f);
			Pack("PackEnergy" + i, energy.transform, -4.5f + 3 * i, -1.5f);
		}
		Button("IconCloseIAPCoin", coinShop.transform, 7.5f, 2.8f);
		IAP_COIN1 coinStore = coinShop.AddComponent<IAP_COIN1>();
		coinStore._ListCoin = coins;
		coinStore._ListEnergy = energy;

		GameObject rate = Make("Rate", null, 0, 0, 1);
		Button("RateNow", rate.transform, -2, -1, 2, 1);
		Button("RateLater", rate.transform, 2, -1, 2, 1);
		rate.AddComponent<Rate>();
	}

	static void Pack(string name, Transform parent, float x, float y)
	{
		// Makes a 2 by 2 button whose child 0 is Amount and child 1 is Price. IAP and IAP_COIN1
		// read the children by these indexes, so the order of the two Text calls matters.
		GameObject pack = Button(name, parent, x, y, 2, 2);
		Text("Amount", pack.transform, 0, 0.4f);
		Text("Price", pack.transform, 0, -0.4f);
	}

	/// <summary>A unit: enemies (pool 0) and the army (pool 3) share the make-up.</summary>
	static GameObject Actor(string name, string tag)
	{
		GameObject actor = Sprite(name, null, 0, 0);
		// The tag, Enemy or Player, is set on the object before it is turned into a prefab.
		actor.tag = tag;
		actor.AddComponent<Animator>();
		actor.AddComponent<_2dxFX_IcedFX>();
		actor.AddComponent<_2dxFX_StoneFX>();
		// The collider is 0.8 wide and 1.2 tall. Shadow sits 0.6 below the centre, BarHealth 0.8
		// above, and Element at 0.5, 0.8.
		actor.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.2f);
		cActor script = actor.AddComponent<cActor>();
		script.ShadowsEnemy = Sprite("Shadow", actor.transform, 0, -0.6f);
		script.BarHealth = Sprite("BarHealth", actor.transform, 0, 0.8f);
		script._sprElement = Sprite("Element", actor.transform, 0.5f, 0.8f).GetComponent<SpriteRenderer>();
		script._Element = Sprites("Fire", "Poison", "Wind", "Ice");
		// The built object goes to Engine.Prefab, and what that returns is what the pool holds.
		return Engine.Prefab(actor);
	}

	static GameObject TextPrefab()
	{
		// Built the same way as TextDialog: a text mesh, its renderer and the script, at z 1.
		GameObject text = Make("TextNew", null, 0, 0, 1);
		text.AddComponent<tk2dTextMesh>();
		text.AddComponent<MeshRenderer>();
		text.AddComponent<TextNew>();
		return Engine.Prefab(text);
	}

	static GameObject MissilePrefab()
	{
		GameObject missile = Sprite("Missile", null, 0, 0);
		missile.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		missile.AddComponent<Missile>();
		return Engine.Prefab(missile);
	}

	static GameObject EffectPrefab()
	{
		GameObject effect = Sprite("Effect", null, 0, 0);
		effect.AddComponent<Animator>();
		effect.AddComponent<Effect>();
		return Engine.Prefab(effect);
	}

	static GameObject WorkerPrefab()
	{
		GameObject worker = Sprite("Worker", null, 0, 0);
		worker.AddComponent<Animator>();
		worker.AddComponent<Worker>();
		Sprite("Highlight", worker.transform, 0, 0);
		return Engine.Prefab(worker);
	}

	static GameObject SkillPrefab(int style)
	{
		// The name is Skill plus the style, so the sprite it picks up is named Skill0 to Skill3.
		GameObject skill = Sprite("Skill" + style, null, 0, 0);
		skill.AddComponent<Animator>();
		skill.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		skill.AddComponent<Skill>();
		return Engine.Prefab(skill);
	}

	static GameObject Make(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		// SetParent with false keeps local values, and the position is set after parenting, so x,
		// y and z are relative to the parent; with a null parent the object is a root and they are
		// world values.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Sprite(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = Make(name, parent, x, y, z);
		// Each sprite object gets a fresh blank sprite named like the object itself.
		go.AddComponent<SpriteRenderer>().sprite = Sprites(name)[0];
		return go;
	}

	/// <summary>A tappable sprite: a box collider of the given size.</summary>
	static GameObject Button(string name, Transform parent, float x, float y, float width = 1, float height = 1)
	{
		GameObject go = Sprite(name, parent, x, y);
		// Without a width and height the collider is 1 by 1.
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	static tk2dTextMesh Text(string name, Transform parent, float x, float y, string text = null)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<MeshRenderer>();
		tk2dTextMesh mesh = go.AddComponent<tk2dTextMesh>();
		mesh.text = text;
		// Commit follows the text assignment so the mesh shows the new text.
		mesh.Commit();
		return mesh;
	}

	static Sprite[] Sprites(params string[] names)
	{
		// Makes one new blank sprite per name, in argument order, so index i matches the i-th
		// name.
		return names.Select(n => new Sprite { name = n }).ToArray();
	}

	static AudioClip[] Clips(string prefix, int count)
	{
		// Clip names run from prefix plus 0 to prefix plus count - 1.
		return Enumerable.Range(0, count).Select(i => new AudioClip { name = prefix + i }).ToArray();
	}
}
