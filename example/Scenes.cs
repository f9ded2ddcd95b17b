// The five scenes that the scripts load, built from the real scripts of src/ as the engine's scene files
// would hold them. Art is a blank placeholder (Blank); the numbers are set so that a game plays.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers each scene builder by name and builds that scene's objects in code, so every script
/// added through With gets its unset public art fields filled by Blank after its own setter has
/// run.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One array instance shared by bonusViePlus, bonusVieMoins and detectLoose in the game scene,
	/// so all three read the same four names.
	/// </summary>
	public static readonly string[] animMortList = { "mort_00", "mort_01", "mort_02", "mort_03" };

	/// <summary>
	/// Each builder is passed to Engine.AddScene as a delegate rather than run here; launcher and
	/// menuCharacterChoice each hold a single script on one object.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("launcher", () => new GameObject("N_launcher").AddComponent<Launcher>());
		Engine.AddScene("game_01", BuildGame);
		Engine.AddScene("menu_01", BuildMenu);
		Engine.AddScene("menuNoAds_01", BuildNoAds);
		Engine.AddScene("menuCharacterChoice", () => new GameObject("N_back").AddComponent<androidBackButtonOtherScene>());
	}

	/// <summary>
	/// Active defaults to true; an object made with false, or placed under an inactive parent, is
	/// skipped by PrintScreen, which lists only objects active in the hierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// PrintScreen prints the Text content as "name: text", so the label's name is what identifies
	/// it in the output.
	/// </summary>
	static GameObject Label(string name, GameObject parent, string text, bool active = true)
	{
		var go = Make(name, parent, active);
		go.AddComponent<Text>().text = text;
		return go;
	}

	// A button or picture: an Image whose blank sprite has its name.
	static GameObject Picture(string name, GameObject parent, bool active = true)
	{
		var go = Make(name, parent, active);
		// The sprite takes the object's own name, so PrintScreen shows a button as, for example,
		// "boutonSkip: boutonSkip".
		go.AddComponent<Image>().sprite = new Sprite { name = name };
		return go;
	}

	// Fills each public art field that nothing set with a blank one named after the field (arrays: the name and the
	// index, 11 of them, enough for levels and characters up to 10); screen objects are children of the owner.
	public static void Blank(Component owner)
	{
		// Only public instance fields are visited, so a public static field such as a shared
		// Manager is never filled.
		foreach (var f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// For an array field the element type decides whether it is filled, so Sprite[] counts
			// the same as Sprite.
			var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Any other field type, such as int, float, string or Transform, keeps whatever the
			// setter or the field's default gave it.
			if (!(type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(Color) || type == typeof(GameObject)
				|| type == typeof(Text) || type == typeof(Image) || type == typeof(SpriteRenderer) || type == typeof(Animator))) continue;
			// Color is a struct and can never be null, so an unset one is recognised by alpha 0;
			// any other field counts as set once it holds an object, even an empty array.
			if (f.FieldType == typeof(Color) ? ((Color)f.GetValue(owner)).a != 0f : f.GetValue(owner) is not null) continue;
			// A single field gets one blank, named exactly after the field.
			if (!f.FieldType.IsArray) { f.SetValue(owner, BlankOne(type, f.Name, owner)); continue; }
			// Arrays always get 11 entries, so a field f ends up holding blanks named f0 to f10.
			var array = Array.CreateInstance(type, 11);
			for (int i = 0; i < array.Length; i++) array.SetValue(BlankOne(type, f.Name + i, owner), i);
			f.SetValue(owner, array);
		}
	}

	/// <summary>
	/// Sprite, AudioClip and Material become bare instances carrying the name, and Color becomes
	/// opaque white; scene types become a new child of the owner instead.
	/// </summary>
	static object BlankOne(Type type, string name, Component owner)
	{
		if (type == typeof(Color)) return new Color(1f, 1f, 1f, 1f);
		if (type == typeof(Sprite)) return new Sprite { name = name };
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(Material)) return new Material { name = name };
		// A GameObject blank is the child itself and is made inactive, so it stays out of
		// PrintScreen; a component blank sits on an active child, so a blank Text or Image can be
		// listed under the field's name.
		var go = Make(name, owner.gameObject, type != typeof(GameObject));
		return type == typeof(GameObject) ? go : go.AddComponent(type);
	}

	/// <summary>
	/// Builds the sized trigger boxes used for the line prefab and for the loss and splash
	/// detectors.
	/// </summary>
	static void Trigger(GameObject go, Vector2 size)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = size;
		box.isTrigger = true;
	}

	/// <summary>
	/// The setter runs before Blank, so every field it assigns is kept and only what it leaves
	/// empty is blanked; a component that is not a MonoBehaviour is returned without blanking.
	/// </summary>
	static T With<T>(GameObject go, Action<T> set = null) where T : Component
	{
		var c = go.AddComponent<T>();
		set?.Invoke(c);
		if (c is MonoBehaviour) Blank(c);
		return c;
	}

	/// <summary>
	/// Prefabs are built first because the scene scripts receive them through their setters; then
	/// come the camera, the socle, the master object, sound, HUD and menus, and the scripts on
	/// N_gestion.
	/// </summary>
	static void BuildGame()
	{
		// prefabs
		var popUpScore = GameObject.Prefab("affichageScore");
		popUpScore.AddComponent<SpriteRenderer>();
		With<updateAffichageScoreOnGame>(popUpScore);
		var affichageMort = GameObject.Prefab("affichageMort");
		affichageMort.tag = "affichageMort";
		affichageMort.AddComponent<Animator>();
		var popUpLevel = GameObject.Prefab("popUp");
		With<popUpMove>(popUpLevel);
		var popUpCoin = GameObject.Prefab("affichageCoinPlus");
		With<affichageCoinPlusMove>(popUpCoin);
		// Three crate prefabs sharing one score pop-up; Drop picks one of them with
		// caisseList[gestionLevel.witchBloc].
		var caisses = new[] { Crate("caisse_01", popUpScore), Crate("caisse_02", popUpScore), Crate("caisse_03", popUpScore) };
		var ligne = GameObject.Prefab("ligne");
		Trigger(ligne, new Vector2(8f, 0.1f));
		ligne.AddComponent<SpriteRenderer>();
		Make("affichageValeurBonus", ligne).AddComponent<SpriteRenderer>();
		With<ligneBonusMove>(ligne);
		// The bumper gets a solid collider, while the six volants below get trigger colliders.
		var bumper = Flying("bonusBounce", true);
		// This setter reads the anim that bonusMove holds after its own With call inside Flying,
		// so both scripts on the bumper share one object.
		With<bonusBounce>(bumper, b => { b.anim = bumper.GetComponent<bonusMove>().anim; b.canDestroyed = true; });
		var obstacle = GameObject.Prefab("obstacle");
		obstacle.AddComponent<Rigidbody2D>().isKinematic = true;
		obstacle.AddComponent<BoxCollider2D>().size = new Vector2(0.15f, 0.8f);
		// obstacleMove is added directly rather than through With, so Blank never touches its
		// fields.
		obstacle.AddComponent<obstacleMove>();
		var volants = new[] { Flying("bonusAimant", false), Flying("bonusDuplicate", false), Flying("bonusEnlarge", false), Flying("bonusReduce", false), Flying("bonusViePlus", false), Flying("bonusVieMoins", false) };
		With<bonusAimant>(volants[0]);
		With<bonusDuplicate>(volants[1]);
		With<bonusEnlarge>(volants[2]);
		With<bonusReduce>(volants[3]);
		With<bonusViePlus>(volants[4], b => b.animMortList = animMortList);
		With<bonusVieMoins>(volants[5], b => { b.animMortList = animMortList; b.affichageMort = affichageMort; });
		var menuPause = GameObject.Prefab("MenuPause");
		Label("titrePause", menuPause, "pause");
		With<menuPause>(menuPause);
		var menuGameOver = GameObject.Prefab("menuGameOver");
		Label("titreGameOver", menuGameOver, "game over");
		// Starts inactive, which also hides the textLevelUnlocked label that is made active inside
		// it.
		var levelUnlocked = Make("affichageLevelUnlocked", menuGameOver, false);
		With<MenuGameOver>(menuGameOver, m =>
		{
			m.newObject = Label("newObject", menuGameOver, "NEW", false);
			m.affichageLevelUnlocked = levelUnlocked;
			m.textLevelUnlocked = Label("textLevelUnlocked", levelUnlocked, "").GetComponent<Text>();
			m.affichageCoinsPlus = popUpCoin;
			m.instancePopUp = popUpLevel;
			m.boutonSkip = Picture("boutonSkip", menuGameOver, false);
		});
		var menuGameOverMulti = GameObject.Prefab("menuGameOverMulti");
		var sparks = GameObject.Prefab("sparks");
		sparks.AddComponent<SpriteRenderer>();
		With<MenuGameOverMulti>(menuGameOverMulti, m => { m.sparks = sparks; m.boutonSkip = Picture("boutonSkip", menuGameOverMulti, false); });
		var menuFreeContinue = GameObject.Prefab("menuFreeContinue");
		var general = Make("N_rouletteGeneral", menuFreeContinue, false);
		var rouletteAnim = Make("N_rouletteAnim", general);
		var roulette = Make("N_roulette", rouletteAnim);
		var roulette2 = Make("N_roulette2", rouletteAnim);
		// Builds 20 cells under N_roulette and 5 under N_roulette2, all hidden while
		// N_rouletteGeneral is inactive.
		for (int i = 0; i < 20; i++) Make("case" + i, roulette).AddComponent<SpriteRenderer>();
		for (int i = 0; i < 5; i++) Make("case" + i, roulette2).AddComponent<SpriteRenderer>();
		With<menuFreeContinue>(menuFreeContinue, m =>
		{
			m.N_rouletteGeneral = general; m.N_rouletteAnim = rouletteAnim; m.N_roulette = roulette; m.N_roulette2 = roulette2;
			// A 20-slot array of nulls; because the array itself is not null, Blank leaves it as
			// it is.
			m.listCase = new GameObject[20];
			m.boutonNo = Picture("boutonNo", general, false);
			m.boutonWatch = Picture("boutonWatch", general, false);
			// Unlike the other two buttons here, this skip button starts active.
			m.boutonSkip = Picture("boutonSkip", general);
		});

		// the scene
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 3.74f, -10f);
		var cameraComponent = camera.AddComponent<Camera>();
		var loose = Make("detectLoose", camera);
		// The offset is local to the camera, so the loss detector moves with it: with the camera
		// at (0, 3.74, -10) it sits at world (0, -4.18, 0).
		loose.transform.localPosition = new Vector3(0f, -7.92f, 10f);
		Trigger(loose, new Vector2(40f, 1f));

		var socle = Make("N_socle");
		socle.tag = "socle";
		socle.AddComponent<Rigidbody2D>().isKinematic = true;
		var boxSocle = socle.AddComponent<BoxCollider2D>();
		With<socleMove>(socle, s => { s.amplitudeX = 0.3f; s.frequenceGeneral = 1f; s.frequenceX = 0.15f; s.frequenceRotZ = 0.3f; s.amplitudeRotZ = 3.5f; s.frequenceY = 0.3f; s.amplitudeY = 0.2f; });
		With<setSizeSocle>(socle, s =>
		{
			s.socle = socle; s.boxColliderSocle = boxSocle;
			s.partieGauche = Make("partieGauche", socle).transform; s.partieDroite = Make("partieDroite", socle).transform;
			s.partieCentral = Make("partieCentral", socle).transform; s.partieCentralOmbre = Make("partieCentralOmbre", socle).transform;
		});

		var master = Make("N_master");
		master.transform.position = new Vector3(0f, 5.21f, 0f);
		master.AddComponent<AudioSource>();
		var helicoRigid = master.AddComponent<Rigidbody2D>();
		// A gravity scale of 0 keeps the master from falling, and the drag values slow down
		// whatever forces are applied to it.
		helicoRigid.gravityScale = 0f; helicoRigid.drag = 6f; helicoRigid.angularDrag = 6f;
		With<helicoMove>(master, h =>
		{
			h.frequencePos = new Vector3(60f, 45f, 0f); h.amplitudePos = new Vector3(1.7f, 0.15f, 0f);
			h.frequenceRot = 50f; h.amplitudeRot = 6f; h.frequenceRot2 = 90f; h.amplitudeRot2 = 2f;
			h.coefForceTrans = 800f; h.coefForceRot = 800f;
		});
		// The returned component is kept so it can be handed to detectSplash further down.
		var animMaster = With<animSpriteMaster>(master);
		With<characterTune>(master);

		var sons = Make("Sons");
		sons.AddComponent<AudioSource>();
		With<Sons>(sons);
		var music = Make("musicBackground");
		var musicSource = music.AddComponent<AudioSource>();
		var musicComponent = With<musicBackground>(music);
		// Read after With, so the clip is whatever Blank or the script itself left in
		// soundMusicMenuMain.
		musicSource.clip = musicComponent.soundMusicMenuMain;

		// HUD, menu and multiplayer portraits
		var gui = Make("N_GUI", null, false);
		var hearts = Enumerable.Range(0, 3).Select(i => Picture("vie" + i, gui)).ToArray();
		var menu = Make("N_menu", null, false);
		var menuLocked = Make("N_menuLocked", null, false);
		var unlock = Picture("boutonUnlockLevel", menuLocked, false);
		var perso = Enumerable.Range(0, 6).Select(i => Picture("perso" + i, null, false)).ToArray();
		var habillage = Make("habillagePhoto");
		With<habillagePhoto>(habillage);

		With<Score>(master, s =>
		{
			s.menuGameOver = menuGameOver; s.menuFreeContinue = menuFreeContinue; s.menuPause = menuPause; s.menuGameOverMulti = menuGameOverMulti;
			s.onGameScore = Label("onGameScore", gui, "0").GetComponent<Text>();
			s.onGameScore2 = Label("onGameScore2", gui, "0").GetComponent<Text>();
			// One sprite object becomes spriteViePleine and the first heart's sprite; the loop
			// then gives that same instance to all three hearts.
			s.spriteViePleine = hearts[0].GetComponent<Image>().sprite = new Sprite { name = "spriteViePleine" };
			s.vieAffichage = hearts.Select(h => h.GetComponent<Image>()).ToArray();
			foreach (var h in s.vieAffichage) h.sprite = s.spriteViePleine;
			s.GUIToHide1 = gui; s.GUIperso = perso; s.habillagePhoto = habillage;
			s.affichageMoins1 = popUpScore;
			// The tutorial label is an active root object, so it shows as soon as the scene loads.
			s.tutorial = Label("tutorial", null, "tap to drop");
		});

		var gestion = Make("N_gestion");
		With<gestionLevel>(gestion, g =>
		{
			g.instanceBounce = bumper; g.instanceObstacle = obstacle; g.instancePopUp = popUpLevel;
		});
		With<gestionMenuPrincipal>(gestion, g =>
		{
			g.menuPrincipalList = new[] { menu };
			g.menuPrincipalLockedList = new[] { menuLocked };
			g.menuGameList = new[] { gui };
			g.affichageBest = Label("affichageBest", menu, "").GetComponent<Text>();
			g.affichageLevel = Label("affichageLevel", menu, "").GetComponent<Text>();
			g.affichageCoins = Label("affichageCoins", menu, "").GetComponent<Text>();
			g.textLocked1 = Label("textLocked1", menuLocked, "unlock").GetComponent<Text>();
			g.textLocked2 = Label("textLocked2", menuLocked, "").GetComponent<Text>();
			g.boutonUnlockLevel = unlock;
			g.textUnlockLevelPrice = Label("textUnlockLevelPrice", unlock, "").GetComponent<Text>();
			g.boutonMultiList = Enumerable.Range(0, 6).Select(i => Picture("boutonMulti" + i, menu, false)).ToArray();
			g.boutonSonOn = Picture("boutonSonOn", menu, false);
			g.boutonSonOff = Picture("boutonSonOff", menu, false);
			g.boutonNoAds = Picture("boutonNoAds", menu, false);
			// The same perso array given to Score.GUIperso, so both scripts work on the same six
			// objects.
			g.GUIpersoMulti = perso;
			g.musicBackgroundComponent = musicComponent;
			g.N_socle = socle;
		});
		// positionCaisse is a local offset that Drop turns into a world point with the
		// helicopter's TransformPoint; 0.5 is the unpaused wait in nextBloc before the next crate
		// hangs.
		With<Drop>(gestion, d => { d.caisseList = caisses; d.positionCaisse = new Vector3(0f, -0.7f, 0f); d.delaiNouvelleCaisse = 0.5f; });
		// creaLigne starts disabled.
		With<creaLigne>(gestion, c => { c.ligne = ligne; c.enabled = false; });
		With<CreaBonus>(gestion, c => c.bonusList = new[] { 0, 1, 2, 3, 4, 5 });
		With<creaBonusVolant>(gestion, c => c.bonus = volants);
		With<MenuOnGame>(gestion, m => m.menuPause = menuPause);
		With<AndroidBackButtonMain>(gestion);
		With<HeyZapMainMenu>(gestion);
		With<AdFrequency>(gestion, a => a.frequency = 3);
		var boutonCharacter = Make("boutonCharacterChoice", menu);
		// Gives 11 sprites, the same count as the prices in storePrice.characterCoinsPrixList.
		With<boutonCharacterChoice>(boutonCharacter, b => b.spritePersoList = Enumerable.Range(0, 11).Select(i => new Sprite { name = "perso" + i }).ToArray());

		With<cameraMove>(camera, c => { c.helico = master.transform; c.vitesseFollow = 1f; c.detectLoose = loose.transform; c.cameraComponent = cameraComponent; });
		With<detectLoose>(loose, d =>
		{
			d.scoreComponent = master.GetComponent<Score>(); d.affichageMort = affichageMort; d.animMortList = animMortList;
			// master here is the socle's transform, not the N_master object.
			d.master = socle.transform; d.cameraTransform = camera.transform; d.isSplash = true;
		});
		var splash = Make("detectSplash");
		splash.transform.position = new Vector3(0f, -1.5f, 0f);
		Trigger(splash, new Vector2(40f, 0.5f));
		With<detectSplash>(splash, d => d.animMaster = animMaster);

		With<nuageMove>(Make("nuage"));
		With<vagueMove>(Make("vague"));
		With<pileDecorMove>(Make("pileDecor"), p => { p.frequenceX = 0.3f; p.amplitudeX = 0.2f; p.frequenceY = 0.4f; p.amplitudeY = 0.1f; p.frequenceRotZ = 0.5f; p.amplitudeRotZ = 2f; });
		var scoreGeneral = Make("affichageScoreGeneral");
		// PrintScreen also reads TextMesh, so this score text appears in its output.
		scoreGeneral.AddComponent<TextMesh>();
		With<affichageScoreGeneral>(scoreGeneral);
	}

	// A crate prefab: held under the helicopter, dropped on a tap.
	static GameObject Crate(string name, GameObject popUpScore)
	{
		var caisse = GameObject.Prefab(name);
		caisse.tag = "caisse";
		caisse.AddComponent<Rigidbody2D>().mass = 10f;
		caisse.AddComponent<BoxCollider2D>().size = new Vector2(0.71f, 0.48f);
		// The sprite child is named caisse_01 for every crate, whatever prefab name is passed.
		var sprite = Make("caisse_01", caisse).AddComponent<SpriteRenderer>();
		var ombre = Make("caisse_ombre_01", caisse);
		ombre.AddComponent<SpriteRenderer>();
		var perfect = Make("N_perfect", caisse).AddComponent<SpriteRenderer>();
		var bonus = Make("affichageBonus", caisse).AddComponent<SpriteRenderer>();
		var highLight = Make("highLightBonusSprite", caisse).AddComponent<SpriteRenderer>();
		var light = Make("caisse_light_01", caisse);
		With<caisseMove>(caisse, c =>
		{
			// hauteurCaisse matches the 0.48 height of the box collider above.
			c.hauteurCaisse = 0.48f; c.spriteCaisse = sprite; c.spriteCaissePerfect = perfect; c.affichageScore = popUpScore;
			// Empty arrays, not null, so Blank keeps them empty instead of making 11 children
			// each.
			c.spriteList = new SpriteRenderer[0]; c.boxColliderList = new BoxCollider2D[0];
		});
		With<bonusOnCaisseMaster>(caisse, b => { b.spriteBonus = new[] { bonus, highLight }; b.affichagePlus = popUpScore; });
		// Added without With, so its fields are never blanked.
		caisse.AddComponent<pauseRigid>();
		With<updateAffichageScoreOnGame>(caisse);
		With<ombreMove>(caisse, o => o.ombreTransform = ombre.transform);
		With<caisseLightMove>(caisse, l => l.lightTransform = light.transform);
		return caisse;
	}

	// A flying bonus or a bumper: a kinematic body moved by bonusMove, tagged bonus (the lines skip it).
	static GameObject Flying(string name, bool solid)
	{
		var go = GameObject.Prefab(name);
		go.tag = "bonus";
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		var circle = go.AddComponent<CircleCollider2D>();
		circle.radius = 0.3f;
		// The collider is solid only for the bumper; every bonus gets a trigger.
		circle.isTrigger = !solid;
		With<bonusMove>(go, m =>
		{
			m.frequencePos = new Vector3(45f, 45f, 0f); m.amplitudePos = new Vector3(1f, 0.2f, 0f);
			m.coefHauteur = 0.65f; m.dureeVieMin = 10f; m.dureeVieMax = 10f;
		});
		return go;
	}

	/// <summary>
	/// Builds the main menu scene: a sound object and MenuPrincipal with six sprites named players0
	/// to players5 and two hidden sound buttons.
	/// </summary>
	static void BuildMenu()
	{
		var sons = Make("Sons");
		sons.AddComponent<AudioSource>();
		With<Sons>(sons);
		var menu = Make("N_menuPrincipal");
		With<MenuPrincipal>(menu, m =>
		{
			m.listSpriteNumberPlayer = Enumerable.Range(0, 6).Select(i => new Sprite { name = "players" + i }).ToArray();
			m.boutonSonOn = Picture("boutonSonOn", menu, false);
			m.boutonSonOff = Picture("boutonSonOff", menu, false);
		});
	}

	static void BuildNoAds()
	{
		var menu = Make("N_menuNoAds");
		var buy = Picture("bouttonBuy", menu, false);
		// The price text is copied from storePrice when the scene is built; it stays hidden while
		// its parent buy button is inactive.
		Label("prixNoAds", buy, storePrice.Branovel_NoAdsPrice);
		With<menuNoAds>(menu, m => { m.bouttonBuy = buy; m.thinkAnim = Picture("thinkAnim", menu); m.bouttonRestore = Picture("bouttonRestore", menu, false); });
		// The back-button script sits on the same object as menuNoAds.
		With<androidBackButtonOtherScene>(menu);
	}
}
