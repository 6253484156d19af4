// The start's scene, built in code: the objects, components, scene values and prefabs that the scripts expect.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// These fields are shared by the partial files: Build sets the four borders before Menus and
	/// Game run, Menus sets inAppPane before Game hands it to the sweeper button, and Game sets
	/// ball and gamePanel before Build wires the blocks to the ball.
	/// </summary>
	static GameObject ball, top, bottom, left, right, inAppPane, gamePanel;
	// The project's physics settings: the balls pass through each other.
	const int BallLayer = 8;

	/// <summary>
	/// The position is set after parenting, so x, y and z are relative to the parent. The object is
	/// deactivated before Add attaches its component, so that component's Awake waits until the
	/// object is first activated.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Objects made here always sit at z = 0; Obj is called directly where depth matters.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0) where T : Component =>
		Obj(name, parent, active, x, y).AddComponent<T>();

	static UILabel Label(string name, GameObject parent, string text, bool active = true, float x = 0, float y = 0)
	{
		var label = Add<UILabel>(name, parent, active, x, y);
		label.text = text;
		return label;
	}

	// A labelled object with its click script (T = UILabel: none).
	static T Button<T>(string name, GameObject parent, string text, float x = 0, float y = 0) where T : Component
	{
		var label = Label(name, parent, text, true, x, y);
		// When T is UILabel the cast returns the label itself, so no second UILabel is added; for
		// any other T the script is added beside the label.
		return label as T ?? label.gameObject.AddComponent<T>();
	}

	/// <summary>
	/// Registers the object with Engine.MakePrefab and returns it unchanged, so a call can wrap the
	/// object inside an assignment.
	/// </summary>
	static GameObject Prefab(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// Builds count separate effect prefabs named with a running index:
	/// Prefabs&lt;BlockBreakHaloEffect&gt;("BlockBreakHalo", 3) gives BlockBreakHalo0,
	/// BlockBreakHalo1 and BlockBreakHalo2.
	/// </summary>
	static GameObject[] Prefabs<T>(string name, int count) where T : Component =>
		Enumerable.Range(0, count).Select(i => Prefab(Effect<T>(name + i))).ToArray();

	static GameObject Effect<T>(string name) where T : Component
	{
		var go = Obj(name);
		go.AddComponent<T>();
		go.AddComponent<ParticleSystem>();
		return go;
	}

	// A pooled text: CoinText flies off with a Rigidbody2D, BonusText only grows and fades.
	static GameObject TextPrefab<T>(string name, string text) where T : Component
	{
		var go = Button<T>(name, null, text).gameObject;
		// The test is on the exact type, so only CoinText pools get the body.
		if (typeof(T) == typeof(CoinText)) go.AddComponent<Rigidbody2D>();
		return Prefab(go);
	}

	/// <summary>
	/// Sprites and materials carry only a name, numbered from 0: Sprites("BonusIcon", 10) gives
	/// BonusIcon0 to BonusIcon9.
	/// </summary>
	static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	static Material Mat(string name) => new Material { name = name };

	static Renderer Rend(string name, GameObject parent, bool active = true)
	{
		var r = Add<Renderer>(name, parent, active);
		r.material = Mat(name);
		return r;
	}

	static BoxCollider Box(GameObject go, float w, float h, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 1);
		box.isTrigger = trigger;
		return box;
	}

	static SphereCollider Sphere(GameObject go, float radius, bool trigger = false)
	{
		var sphere = go.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
		return sphere;
	}

	/// <summary>
	/// A border is tagged "Platform" and given a solid box of the given width and height.
	/// </summary>
	static GameObject Platform(string name, float x, float y, float w, float h)
	{
		var go = Obj(name, null, true, x, y);
		go.tag = "Platform";
		Box(go, w, h);
		return go;
	}

	// Eight points around a ball at its collider radius, the first on the right, going anticlockwise.
	static GameObject[] RefPoints(GameObject ball, float radius) =>
		Enumerable.Range(0, 8).Select(i => Obj("ReferancePoint" + i, ball, true,
			radius * (float)System.Math.Cos(i * System.Math.PI / 4), radius * (float)System.Math.Sin(i * System.Math.PI / 4))).ToArray();

	/// <summary>
	/// Each manager gets a root object named after its type, such as "GameTimeManager".
	/// </summary>
	static T Mgr<T>() where T : Component => Add<T>(typeof(T).Name);

	public static void Build()
	{
		// This is set before any ball exists; it covers the ball, the mini balls and the explosion
		// balls, which all take BallLayer.
		Physics.IgnoreLayerCollision(BallLayer, BallLayer);
		// The camera starts before SoundAnalyzer, whose first beat reaches CameraGlowChangerByBeat.
		var cam = Obj("Main Camera", null, true, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<CameraActions>();
		cam.AddComponent<FastBloom>();
		cam.AddComponent<CameraGlowChangerByBeat>();
		// Managers, in an order in which each Awake/OnEnable finds the managers it calls.
		var levels = Mgr<GameLevelManager>();
		var custom = Mgr<CustomizationHandler>();
		Mgr<ScoreManager>();
		Mgr<SocialAPI>();
		Mgr<AchievementManager>();
		Mgr<ParseManager>();
		var sweepers = Mgr<SweeperManager>();
		var timer = Mgr<GameTimeManager>();
		Mgr<EventManager>();
		Mgr<GameStateManager>();
		var sound = Mgr<SoundManager>();
		var analyzer = Mgr<SoundAnalyzer>();
		var game = Mgr<GameManager>();
		var blocks = Mgr<BlocksManager>();
		var effects = Mgr<BlockBreakEffectsHandler>();
		var bonusBlocks = Mgr<BonusBlocksManager>();
		var bonusState = Mgr<BonusStateManager>();
		var tutorial = Mgr<TutorialScript>();
		Mgr<UserLevelsLoader>();
		Mgr<WebLevelTimeSender>();
		Mgr<GameAdsHandler>();
		var social = Mgr<SocialMediaManager>();
		var menu = Mgr<MenuManager>();

		// Left and right borders sit at x = ±1.7 and are 2.5 high; top and bottom sit at y = ±1.2
		// and are 3.5 wide, so the bottom border's top face is at −1.15.
		right = Platform("RightPlatform", 1.7f, 0, 0.1f, 2.5f);
		top = Platform("TopPlatform", 0, 1.2f, 3.5f, 0.1f);
		left = Platform("LeftPlatform", -1.7f, 0, 0.1f, 2.5f);
		bottom = Platform("BottomPlatform", 0, -1.2f, 3.5f, 0.1f);

		// Menus must come first, because Game reads the in-app pane that Menus creates.
		Menus(menu, custom);
		Game(menu, custom, levels, timer, game, tutorial, social, bonusState);

		// Seven sources are added to the SoundManager object and assigned to roles by index; the
		// analyser listens to the same source as the beat track.
		var sources = Enumerable.Range(0, 7).Select(i => sound.gameObject.AddComponent<AudioSource>()).ToArray();
		sound.bass = sources[0];
		sound.arpeggio = sources[1];
		sound.beat = sources[2];
		sound.hitSoundPlayer = sources[3];
		sound.actionSoundPlayer = sources[4];
		sound.menuMusic = sources[5];
		sound.bonusSoundPlayer = sources[6];
		sound.menuMusic.clip = new AudioClip { name = "MenuMusic" };
		sound.soundSetAmount = 2;
		analyzer.aSource = sound.beat;

		var sweeper = Obj("Sweeper");
		sweeper.AddComponent<Sweeper>();
		sweeper.AddComponent<Rigidbody>();
		// The trigger box is 3 high, more than the 2.4 between the top and bottom borders.
		Box(sweeper, 0.3f, 3, true);
		sweepers.sweeperPrefab = Prefab(sweeper);

		// A 14 by 22 grid of 0.09 cells is 1.26 high and 1.98 wide.
		blocks.rows = 14;
		blocks.columns = 22;
		blocks.blockSize = 0.09f;
		// ball is set by Game, which Build called above; before that call it would still be null
		// here.
		blocks.player = ball.transform;
		blocks.topPlatformPos = top;
		blocks.bottomPlatformPos = bottom;
		blocks.leftPlatformPos = left;
		blocks.rightPlatformPos = right;
		var block = Obj("Block");
		block.tag = "Block";
		block.transform.localScale = Vector3.one * 0.078f;
		var normal = block.AddComponent<NormalBlock>();
		block.AddComponent<Renderer>();
		Box(block, 0.09f, 0.09f);
		block.AddComponent<BlockAlive>();
		normal.blockWhiteMaterial = Mat("BlockWhite");
		normal.blockYellowMaterial = Mat("BlockYellow");
		normal.blockOrangeMaterial = Mat("BlockOrange");
		normal.blockHaloWhite = Obj("HaloWhite", block);
		normal.blockHaloYellow = Obj("HaloYellow", block);
		normal.blockHaloOrange = Obj("HaloOrange", block);
		normal.bonusInsideEffect = Obj("BonusInsideEffect", block, false);
		blocks.blockPrefab = Prefab(block);

		effects.blockBreakEffectPrefabs = Prefabs<BlockBreakEffect>("BlockBreakEffect", 3);
		effects.coinText5Prefab = TextPrefab<CoinText>("CoinText5", "+5");
		effects.coinText10Prefab = TextPrefab<CoinText>("CoinText10", "+10");
		effects.blockBreakHaloPrefabs = Prefabs<BlockBreakHaloEffect>("BlockBreakHalo", 3);
		effects.bonusHaloPrefabs = Prefabs<BlockBreakHaloEffect>("BonusHalo", 10);
		effects.bonusBreakParticlePrefabs = Prefabs<BlockBreakEffect>("BonusBreakParticle", 3);
		// Indexed by BonusBlock.BonusType.
		string[] names = { "Speed Up", "Slow Down", "Scale Up", "Scale Down", "Fireball", "Diamond", "Time Warp", "Bomb", "Lightning", "Clones" };
		// These have the same length and order as names, so both lists index by the same bonus
		// type.
		string[] namesTr = { "Hızlanma", "Yavaşlama", "Büyüme", "Küçülme", "Ateş Topu", "Elmas", "Zaman Yavaşlatma", "Bomba", "Şimşek", "Klonlama" };
		// Each name becomes its own pooled text prefab, BonusText0 to BonusText9.
		effects.bonusTextPrefabs = names.Select((t, i) => TextPrefab<BonusText>("BonusText" + i, t)).ToArray();
		effects.bonusTextPrefabsTR = namesTr.Select((t, i) => TextPrefab<BonusText>("BonusTextTR" + i, t)).ToArray();

		// The order of the unlock table in BonusBlocksManager and UnlockedBonusAtLevel.
		var bonusOrder = "BonusScore BonusTime FireBall BallScaleDown BallScaleUp BallSpeedDown BallSpeedUp Explosion ExplosionPlus MultiBall"
			.Split(' ').Select(System.Enum.Parse<BonusBlock.BonusType>);
		// One prefab is made per listed type; all are named BonusBlock and told apart only by
		// bonusType. Enum.Parse throws on a name that BonusType lacks, when ToArray runs the
		// query.
		bonusBlocks.BonusBlocks = bonusOrder.Select(type => {
			var bonus = Obj("BonusBlock");
			bonus.tag = "Bonus";
			Box(bonus, 0.09f, 0.09f);
			bonus.AddComponent<BonusBlock>().bonusType = type;
			return Prefab(bonus);
		}).ToArray();

		var plus = Obj("ExplosionPlusBall");
		// A trigger sphere on BallLayer passes through other balls and reports overlaps instead of
		// bouncing.
		plus.layer = BallLayer;
		plus.AddComponent<ExplosionPlusBall>();
		plus.AddComponent<Rigidbody>();
		Sphere(plus, 0.05f, true);
		bonusState.explosionPlusBallPrefab = Prefab(plus);
		var mini = Obj("MiniBall");
		mini.tag = "Miniball";
		mini.layer = BallLayer;
		var miniBall = mini.AddComponent<MiniBallBehaviour>();
		mini.AddComponent<Rigidbody>();
		// This is a solid sphere of radius 0.05, with its reference points on that same radius.
		Sphere(mini, 0.05f);
		miniBall.referancePoints = RefPoints(mini, 0.05f);
		miniBall.ballTrail = Add<TrailRenderer>("BallTrail", mini);
		miniBall.fireballEffect = Obj("FireballEffect", mini, false);
		miniBall.ballStartVelocityX = 2;
		// The registered prefab is not kept; the spawners below receive mini itself.
		Prefab(mini);
		// The spawners sit at opposite corners, (−1.5, −1.05) and (1.5, 1.05), inside the borders
		// at x = ±1.7 and y = ±1.2, as children of the BonusStateManager object.
		bonusState.miniball1StartingPoint = Spawner("MiniBallSpawner1", bonusState.gameObject, -1.5f, -1.05f, mini);
		bonusState.miniball2StartingPoint = Spawner("MiniBallSpawner2", bonusState.gameObject, 1.5f, 1.05f, mini);
		bonusState.bonusSprite = Sprites("BonusSprite", 6);

		// The labels that ToggleShakeButton and BallSelectPanelPlay load from Resources.
		var alert = Button<AlertText>("AlertText", null, "");
		// Button added the UILabel before the script, so the script's label is that one.
		alert.textLabel = alert.GetComponent<UILabel>();
		Engine.RegisterResource("AlertText", Prefab(alert.gameObject));
		var locked = Button<BallLockedText>("BallLockedLabel", null, "");
		locked.textLabel = locked.GetComponent<UILabel>();
		Engine.RegisterResource("BallLockedLabel", Prefab(locked.gameObject));
	}

	/// <summary>
	/// Gives a spawner the four borders and the mini-ball prefab; the borders must already exist.
	/// </summary>
	static MiniBallSpawner Spawner(string name, GameObject parent, float x, float y, GameObject prefab)
	{
		var spawner = Add<MiniBallSpawner>(name, parent, true, x, y);
		spawner.topPlatform = top;
		spawner.bottomPlatform = bottom;
		spawner.leftPlatform = left;
		spawner.rightPlatform = right;
		spawner.miniBallPrefab = prefab;
		return spawner;
	}
}
