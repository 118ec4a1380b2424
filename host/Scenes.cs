// The engine's host part: the eight scenes and the Resources prefabs, built as the editor would
// have saved them, with every script of src/ in its place and its inspector values. Textures and
// audio clips are blank and named; colliders are sized so that the scripts' own probes meet them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		/// <summary>
		/// Shared by name: every request for a name returns one Texture2D, so a field and a
		/// registered resource with the same name get the same object.
		/// </summary>
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		// A map cell is half a unit; a tank is 4x4 cells and a wall one cell, and both are tall
		// enough for the opponents' ray one unit above a tank.
		static readonly Vector3 TankCenter = new Vector3(0, 0.5f, 0), TankSize = new Vector3(2, 2, 2);
		/// <summary>
		/// A 1280 by 720 inset offset by half its size, so the picture is centred on its object's
		/// place.
		/// </summary>
		static readonly Rect FullScreen = new Rect(-640, -360, 1280, 720);

		static Texture2D Tex(string name)
		{
			// The first request makes a 1x1 texture carrying the name; later ones return it.
			if (!textures.TryGetValue(name, out Texture2D t)) textures[name] = t = new Texture2D(1, 1) { name = name };
			return t;
		}

		static GameObject Make(string name, GameObject parent, bool prefab)
		{
			// Prefabs stay out of every scene and get no Awake until copied; plain objects made
			// inside a scene builder are awakened with the rest once the builder returns.
			GameObject go = prefab ? Engine.Prefab(name) : new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>
		/// Obj makes a scene object and Prefab a template; both attach to the parent when one is
		/// given.
		/// </summary>
		static GameObject Obj(string name, GameObject parent = null) { return Make(name, parent, false); }
		static GameObject Prefab(string name, GameObject parent = null) { return Make(name, parent, true); }

		static GameObject At(GameObject go, float x, float y, float z)
		{
			// Returns the object so a creation call can be wrapped in place.
			go.transform.position = new Vector3(x, y, z);
			return go;
		}

		/// <summary>Styles, skins and textures as the inspector holds them; a texture is named
		/// after its field (tex0..tex5 after the script too).</summary>
		static T Add<T>(GameObject go) where T : Component, new()
		{
			T c = go.AddComponent<T>();
			// GetFields without DeclaredOnly also reaches inherited public fields. For example, a
			// field tex2 of MenuPlay gets the texture MenuPlay.tex2, while a field background gets
			// background. Awake has not run yet on prefabs or within a scene builder, so the
			// script sees these values when it wakes.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin { name = f.Name });
				else if (typeof(Texture).IsAssignableFrom(f.FieldType))
					f.SetValue(c, Tex(f.Name.StartsWith("tex") ? typeof(T).Name + "." + f.Name : f.Name));
			}
			return c;
		}

		static GUITexture Picture(GameObject go, string texture, Rect inset)
		{
			GUITexture t = go.AddComponent<GUITexture>();
			// A null name leaves the texture unassigned.
			if (texture != null) t.texture = Tex(texture);
			t.pixelInset = inset;
			return t;
		}

		static GUIText Label(GameObject go, TextAnchor anchor)
		{
			GUIText t = go.AddComponent<GUIText>();
			t.anchor = anchor;
			return t;
		}

		static AudioSource Sound(GameObject go, string clip, float length, bool loop)
		{
			AudioSource a = go.AddComponent<AudioSource>();
			a.clip = new AudioClip(clip, length);
			a.loop = loop;
			return a;
		}

		static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.center = center;
			b.size = size;
			return b;
		}

		/// <summary>A prefab of a GUIText, centred on its place, run by the script.</summary>
		static GameObject TextPrefab<T>(string name) where T : Component, new()
		{
			GameObject go = Prefab(name);
			Label(go, TextAnchor.MiddleCenter);
			// AddComponent, not Add, so the script's fields keep their defaults.
			go.AddComponent<T>();
			return go;
		}

		/// <summary>A prefab of a GUITexture run by the script, which sets its place.</summary>
		static GameObject PicturePrefab<T>(string name, string texture = null) where T : Component, new()
		{
			GameObject go = Prefab(name);
			Picture(go, texture, new Rect());
			Add<T>(go);
			return go;
		}

		/// <summary>A prefab run by the script, with a shape that plays a one-second clip.</summary>
		static GameObject Animated<T>(string name, string child, string clip) where T : Component, new()
		{
			GameObject go = Prefab(name);
			go.AddComponent<T>();
			// The Animation sits on the child shape, not on the root that carries the script.
			Shape(child, go).AddComponent<Animation>().AddClip(clip, 1);
			return go;
		}

		static GameObject Shape(string name, GameObject parent = null)
		{
			GameObject go = Prefab(name, parent);
			go.AddComponent<Renderer>();
			return go;
		}

		static GameObject Effect(string name, int life)
		{
			GameObject go = Shape(name);
			go.AddComponent<effDestroyer>().life = life;
			return go;
		}

		static GameObject Resource(string path, GameObject prefab)
		{
			// Returns its argument so registration can wrap a creation call.
			Engine.RegisterResource(path, prefab);
			return prefab;
		}

		static GameObject Music(string name)
		{
			GameObject go = Prefab(name);
			// Every music prefab loops its named clip.
			Sound(go, name, 120, true);
			return go;
		}

		static void MenuCamera()
		{
			// Tagged MainCamera so the engine's hit test finds it; that test casts from this place
			// along +z, offset one world unit per pixel, so colliders in front of it are sized in
			// pixels.
			GameObject cam = At(Obj("Main Camera"), 0, 0, -10);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
		}

		public static void Register()
		{
			// Prefabs made here are captured by the scene builders, so every load of a scene
			// points at these same objects and the scripts copy them.
			GameObject click = Prefab("click");
			Sound(click, "click", 0.3f, false);
			click.AddComponent<soundDestroyer>();
			GameObject musicMenu = Music("musicMenu");
			GameObject musicCredits = Music("musicCredits");
			GameObject soundMenu = Prefab("soundMenu");
			Sound(soundMenu, "sample", 0.5f, false);

			// Each track is reachable as music/ and its name, e.g. music/DST-Flak.
			foreach (string track in new[] { "DST-DoomCity", "DST-Blam", "DST-BloodAndIron", "DST-AngryMod", "DST-CyberOps", "DST-Flak" })
				Resource("music/" + track, Music(track));
			// Stories 1 to 6 each get an icon under HighScores/ico1 to ico6 and their own
			// surroundings.
			for (int i = 1; i <= 6; i++)
			{
				Engine.RegisterResource("HighScores/ico" + i, Tex("ico" + i));
				RegisterEnvironment(i);
			}
			Engine.RegisterResource("HighScores/ramcekico", Tex("ramcekico"));
			RegisterLevelPrefabs();

			// Runs on every load of Menu; the objects it makes are awakened together after it
			// returns, and their Start waits for the next frame.
			Engine.RegisterScene("Menu", () =>
			{
				MenuCamera();
				// The hit test prefers the GUI element with the highest z, so z -1 puts the
				// background beneath elements placed higher.
				GameObject bg = At(Obj("menuBackground"), 0.5f, 0.5f, -1);
				Picture(bg, "menuBackground", FullScreen);
				bg.AddComponent<menuBackground>();
				GameObject init = Obj("MenuInit");
				// Every menu script shares this one object.
				Add<MenuTitle>(init);
				MenuInit menu = Add<MenuInit>(init);
				menu.musicMenu = musicMenu;
				menu.soundMenu = soundMenu;
				menu.click = click;
				Add<MenuScores>(init);
				Add<MenuPlay>(init);
				Add<MenuQuit>(init);
				Add<MenuCredits>(init);
				Add<MenuLeaderboard>(init);
				Add<MenuComingSoon>(init);
				GameObject tank = At(Obj("menuTank"), 0, -1, 5);
				tank.AddComponent<Renderer>();
				tank.AddComponent<MenuTank>();
			});

			GameObject levelIcon = PicturePrefab<MenuLevelsLevel>("levelIcon");
			GameObject levelNumber = TextPrefab<MenuLevelsText>("levelNumber");
			GameObject levelResult = TextPrefab<MenuLevelsResult>("levelResult");
			// The lever is dragged by its collider, in the menu camera's pixels.
			GameObject paka = Animated<AnimaciaPaky>("paka", "paka3", "Anim");
			Box(paka, Vector3.zero, new Vector3(100, 200, 20));
			GameObject majakG = Animated<AnimaciaMajak>("MajakG", "majak", "animMajak");
			GameObject majakR = Animated<AnimaciaMajak>("MajakR", "majakred", "animMajak");

			Engine.RegisterScene("MenuLevels", () =>
			{
				MenuCamera();
				GameObject init = Obj("MenuLevelsInit");
				MenuLevelsInit levels = init.AddComponent<MenuLevelsInit>();
				levels.back = levelIcon;
				levels.number = levelNumber;
				levels.points = levelResult;
				levels.click = click;
				Add<MenuLevelsBack>(init);
				init.AddComponent<PakyInit>().pakaP = paka;
				MajakyInit majaky = init.AddComponent<MajakyInit>();
				majaky.MajakG = majakG;
				majaky.MajakR = majakR;
			});

			GameObject roundIcon = PicturePrefab<MenuLevelsRound>("roundIcon");
			GameObject roundNumber = TextPrefab<MenuLevelsRoundsText>("roundNumber");
			GameObject roundResult = TextPrefab<MenuLevelsRoundsResult>("roundResult");
			GameObject kladka = PicturePrefab<MenuLevelsRoundsKladka>("kladka", "kladka");

			Engine.RegisterScene("MenuLevelsRounds", () =>
			{
				MenuCamera();
				GameObject bg = At(Obj("background"), 0.5f, 0.5f, -1);
				// Given a GUITexture without a texture; the script is added with Add so its own
				// fields are filled.
				bg.AddComponent<GUITexture>();
				Add<MenuLevelsRoundsBackground>(bg);
				GameObject storyName = At(Obj("storyName"), 0.5f, 0.97f, 1);
				Label(storyName, TextAnchor.UpperCenter);
				storyName.AddComponent<MenuLevelsRoundsStoryName>();
				GameObject init = Obj("MenuLevelsRoundsInit");
				MenuLevelsRoundsInit rounds = init.AddComponent<MenuLevelsRoundsInit>();
				rounds.musicMenu = musicMenu;
				rounds.back = roundIcon;
				rounds.number = roundNumber;
				rounds.points = roundResult;
				rounds.kladka = kladka;
				rounds.click = click;
				Add<MenuLevelsRoundsBack>(init);
			});

			// Loaded on top of the round choice; it covers the screen until Level replaces both.
			Engine.RegisterScene("Loading", () =>
			{
				// z 5 is above the round choice's background and title, so the hit test gives
				// clicks to this picture while it lasts.
				GameObject loading = At(Obj("loading"), 0.5f, 0.5f, 5);
				Picture(loading, "loading", FullScreen);
				loading.AddComponent<IGWall>();
			});

			Engine.RegisterScene("Credits", () =>
			{
				MenuCamera();
				GameObject init = Obj("CreditsInit");
				CreditsInit credits = init.AddComponent<CreditsInit>();
				credits.musicCredits = musicCredits;
				credits.click = click;
				Add<CreditsBack>(init);
				GameObject bg = At(Obj("background"), 0.5f, 0.5f, -1);
				Picture(bg, "creditsBackground", FullScreen);
				bg.AddComponent<CreditsBackground>();
				GameObject text = At(Obj("creditsText"), 0.5f, 0.55f, 1);
				Label(text, TextAnchor.MiddleCenter);
				text.AddComponent<CreditsText>();
			});

			Engine.RegisterScene("ComingSoon", () =>
			{
				MenuCamera();
				GameObject init = Obj("ComingSoonInit");
				init.AddComponent<ComingSoonInit>().click = click;
				Add<ComingSoonBack>(init);
				GameObject bg = At(Obj("background"), 0.5f, 0.5f, -1);
				Picture(bg, "comingSoon", FullScreen);
				bg.AddComponent<menuBackground>();
			});

			// The arrows are clicked by their colliders, in the menu camera's pixels.
			GameObject naboj = Shape("naboj");
			Box(naboj, Vector3.zero, new Vector3(100, 100, 20));
			naboj.AddComponent<TlacitkaHoreDole>();
			GameObject ico = PicturePrefab<HighScores>("ico");
			GameObject ramc = Prefab("ramcek");
			ramc.AddComponent<GUITexture>();
			GameObject[] rows = new GameObject[3];
			// "LCR"[i] names the rows rebricekL, rebricekC and rebricekR, which go to rebrL, rebrC
			// and rebrR in that order.
			for (int i = 0; i < 3; i++) rows[i] = TextPrefab<HighScoresRebricek>("rebricek" + "LCR"[i]);

			Engine.RegisterScene("HighScores", () =>
			{
				MenuCamera();
				GameObject init = Obj("HighScoresInit");
				HighScoresInit scores = init.AddComponent<HighScoresInit>();
				scores.naboj = naboj;
				scores.ico = ico;
				scores.ramc = ramc;
				scores.rebrL = rows[0];
				scores.rebrC = rows[1];
				scores.rebrR = rows[2];
				scores.click = click;
				Add<HighScoresBack>(init);
				GameObject logo = At(Obj("logo"), 640, 560, 30);
				logo.AddComponent<Renderer>();
				logo.AddComponent<LogoRotacia>();
			});
		}

		/// <summary>A story's surroundings: sparks along the field's edges and a blinking light.</summary>
		static void RegisterEnvironment(int story)
		{
			// A new spark prefab per story, so each scene0N refers to its own.
			GameObject spark = Effect("iskri", 60);
			GameObject scene = Prefab("scene0" + story);
			scene.AddComponent<SceneBatch>();
			// Sparks and light are children of the story prefab, so a copy brings them along; the
			// spark prefab lies outside that hierarchy, so a copy's reference keeps pointing at
			// the prefab.
			Prefab("sparks", scene).AddComponent<Iskri>().iskri = spark;
			GameObject light = Prefab("light", scene);
			light.AddComponent<Light>();
			light.AddComponent<LightBlink>();
			// Story 1 registers as Level/scene01/scene01.
			Resource("Level/scene0" + story + "/scene0" + story, scene);
		}

		static GameObject Wall<T>(string name) where T : Component, new()
		{
			// groundWall registers as Level/groundWall/groundWall.
			GameObject go = Resource("Level/" + name + "/" + name, Shape(name));
			go.AddComponent<T>();
			// Half a unit across, one map cell, and two high, from y 0 to 2.
			Box(go, new Vector3(0, 1, 0), new Vector3(0.5f, 2, 0.5f));
			return go;
		}

		static GameObject Tank<T>(string path, string name) where T : Component, new()
		{
			GameObject go = Resource(path, Shape(name));
			go.AddComponent<T>();
			go.AddComponent<Rigidbody>();
			// Centre 0.5 and height 2 give y from -0.5 to 1.5.
			Box(go, TankCenter, TankSize);
			return go;
		}

		static GameObject Shell(int power)
		{
			// Power 0 registers as Level/gula0/gula0; the collider is a 0.2 cube and gravity is
			// off.
			GameObject go = Resource("Level/gula" + power + "/gula" + power, Shape("gula" + power));
			go.AddComponent<Gula>().power = power;
			go.AddComponent<Rigidbody>().useGravity = false;
			Box(go, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
			return go;
		}

		static GameObject BonusBoxPrefab(string name, BonusBox.BoxType type)
		{
			GameObject go = Shape(name);
			BonusBox box = go.AddComponent<BonusBox>();
			box.boxType = type;
			// Both shapes are children of the box, so a copy's references point at the copy's own
			// children.
			box.polgula = Shape("polgula", go);
			box.kocka = Shape("kocka", go);
			go.AddComponent<Rigidbody>();
			// 0.8 across and y from 0 to 2.
			Box(go, new Vector3(0, 1, 0), new Vector3(0.8f, 2, 0.8f));
			return go;
		}

		static void RegisterLevelPrefabs()
		{
			Wall<Wall>("groundWall");
			Wall<Stone>("groundStone");

			GameObject eagle = Resource("Level/eagle/eagle", Shape("eagle"));
			eagle.AddComponent<Eagle>();
			// The eagle's box spans y from -0.7 to 1.3.
			Box(eagle, new Vector3(0, 0.3f, 0), new Vector3(2, 2, 2));
			// The three clips go on the child eagle2, not on the eagle itself.
			Animation flap = Prefab("eagle2", eagle).AddComponent<Animation>();
			flap.AddClip("mavanie01", 2);
			flap.AddClip("rotacia", 1.5f);
			flap.AddClip("mavanie02", 2);

			// The field's right and top edges, placed by LevelInit at x and z 25.75.
			Box(Resource("Level/collisionWalls/CollisionWallRight", Prefab("CollisionWallRight")), new Vector3(0.5f, 1, 12.75f), new Vector3(1, 4, 28));
			// Placed at x 25.75, the right wall's box runs from x 25.75 to 26.75, just outside the
			// field's edge; the top wall does the same in z.
			Box(Resource("Level/collisionWalls/CollisionWallTop", Prefab("CollisionWallTop")), new Vector3(12.75f, 1, 0.5f), new Vector3(28, 4, 1));

			// Placed at the middle of the screen and z 4, so copies start there.
			GameObject gameOver = At(Resource("Level/gameOver/gameOver", Prefab("gameOver")), 0.5f, 0.5f, 4);
			Picture(gameOver, "gameOver", new Rect(-256, -64, 512, 128));
			gameOver.AddComponent<GameOver>();

			GameObject count = Prefab("scoreCount");
			Sound(count, "scoreCount", 1, true);
			GameObject result = Resource("Level/resultScreen/resultScreen", Prefab("resultScreen"));
			// Add fills the script's style and texture fields; sound gets the looping score-count
			// prefab.
			Add<ResultScreenYouwon>(result).sound = count;
			result.AddComponent<PostScore>();

			GameObject addScore = Resource("Level/interface/AddScore", Shape("AddScore"));
			addScore.AddComponent<TextMesh>();
			addScore.AddComponent<AddScore>();

			// tank_fire is registered under the tank0 folder.
			Resource("Level/tank0/tank_fire", Shape("tank_fire")).AddComponent<Points>();
			Shell(0);
			Shell(1);
			foreach (string effect in new[] { "mytankExplode", "vibuch_steny_tehla", "vibuch_steny_kov", "shot_colision", "aitankExplode" })
				Resource("Level/effects/" + effect, Effect(effect, 30));
			GameObject spawn = Resource("Level/effects/aitankSpawn", Shape("aitankSpawn"));
			spawn.AddComponent<EffectStart>();
			// The spawn effect's box is a trigger the size of a tank.
			Box(spawn, TankCenter, TankSize).isTrigger = true;

			Resource("Level/resultDoor/resultDoor", Shape("resultDoor")).AddComponent<ResultDoor>();

			for (int i = 0; i < 4; i++)
				Prefab("lightUp", Tank<AItank>("Level/aitank" + i + "/aitank" + i, "aitank" + i)).AddComponent<Light>();
			GameObject tank = Tank<Tank>("Level/tank0/tank", "tank");
			// The engine plays an AudioSource on Awake only when playOnAwake is set, so this sound
			// waits for the script.
			Sound(tank, "engine", 1, true).playOnAwake = false;
			foreach (string bonus in new[] { "bonusTime", "bonusLife", "bonusSpeed", "bonusShoot" })
				Shape(bonus, tank);

			GameObject cam = Resource("Level/ingameMainCamera/ingameMainCamera", Prefab("ingameMainCamera"));
			// Tagged so Camera.main finds it during a level.
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<MainCamera>();

			GameObject message = Prefab("message");
			Picture(message, null, new Rect(-200, -30, 400, 60));
			message.AddComponent<IngameInterfaceMessage>();
			var sounds = new Dictionary<string, GameObject>();
			// DeclaredOnly keeps to Sounds' own public fields; each gets a prefab and clip named
			// after it, and a SoundStop.
			foreach (FieldInfo f in typeof(Sounds).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				GameObject s = Prefab(f.Name);
				Sound(s, f.Name, 1, false);
				s.AddComponent<SoundStop>();
				sounds[f.Name] = s;
			}
			GameObject[] boxes =
			{
				BonusBoxPrefab("BoxBomb", BonusBox.BoxType.bomb), BonusBoxPrefab("BoxDeath", BonusBox.BoxType.death),
				BonusBoxPrefab("BoxStar", BonusBox.BoxType.star), BonusBoxPrefab("BoxStun", BonusBox.BoxType.stun),
				BonusBoxPrefab("BoxTime", BonusBox.BoxType.time)
			};

			Engine.RegisterScene("Level", () =>
			{
				GameObject manager = Obj("messageManager");
				Add<IngameInterfaceMessageManager>(manager).message = message;
				Sounds soundsScript = Obj("sounds").AddComponent<Sounds>();
				// Fills each field from the dictionary by name; the same field list built it, so
				// every key exists.
				foreach (FieldInfo f in typeof(Sounds).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) f.SetValue(soundsScript, sounds[f.Name]);

				// The ground and the field's left and bottom edges; the field runs from -0.25 to 25.75.
				Box(Obj("CollisionGround"), new Vector3(12.75f, -0.5f, 12.75f), new Vector3(30, 1, 30));
				// The left wall's centre -0.75 and width 1 put its inner face at -0.25, the
				// field's edge; the bottom wall does the same in z.
				Box(Obj("CollisionWallLeft"), new Vector3(-0.75f, 1, 12.75f), new Vector3(1, 4, 28));
				Box(Obj("CollisionWallBottom"), new Vector3(12.75f, 1, -0.75f), new Vector3(28, 4, 1));
				// The mobile controls read the stick before the level moves the tank.
				GameObject controls = Obj("MobileControls");
				MobileControls mobile = controls.AddComponent<MobileControls>();
				mobile.joystick = At(Obj("joystick", controls), 0.1f, 0.2f, 2);
				Picture(mobile.joystick, "joystick", new Rect(-80, -80, 160, 160));
				mobile.joystick.AddComponent<EasyJoystick>();
				mobile.fire = At(Obj("fire", controls), 0.9f, 0.2f, 2);
				Picture(mobile.fire, "fireButton", new Rect(-60, -60, 120, 120));
				mobile.fire.AddComponent<EasyButton>();

				// The engine calls Start and Update in the order objects were registered, so
				// LevelInit runs after the controls and before the interface made below.
				Obj("LevelInit").AddComponent<LevelInit>();
				GameObject door = Obj("doorCamera");
				door.AddComponent<Camera>();
				door.AddComponent<DoorCamera>();

				// Label returns the GUIText, so its gameObject carries the script.
				Label(Obj("score"), TextAnchor.UpperLeft).gameObject.AddComponent<Score>();
				Label(Obj("tanksLeft"), TextAnchor.UpperRight).gameObject.AddComponent<TanksLeft>();
				GameObject bar = At(Obj("bar"), 0, 1, 2);
				Picture(bar, "bar", new Rect(24, -96, 300, 24));
				bar.AddComponent<Animation>().AddClip("bar_anim", 4.125f);
				bar.AddComponent<Bar>();
				GameObject left = At(Obj("interfaceLeft"), 0, 1, 1);
				Picture(left, "interfaceLeft", new Rect());
				left.AddComponent<IngameInterfaceLeft>();
				GameObject right = At(Obj("interfaceRight"), 1, 1, 1);
				Picture(right, "interfaceRight", new Rect());
				right.AddComponent<IngameInterfaceRight>();
				GameObject pipe = At(Obj("interfacePipe"), 0, 1, 0);
				Picture(pipe, "interfacePipe", new Rect());
				pipe.AddComponent<IngameInterfacePipe>();
				GameObject pause = At(Obj("interfaceMenu"), 0.5f, 1, 2);
				Picture(pause, "pauseButton", new Rect());
				Add<IngameInterfaceMenu>(pause);
				GameObject minimap = At(Obj("minimap"), 1, 0.83f, 2);
				Picture(minimap, "minimap", new Rect());
				minimap.AddComponent<IngameInterfaceMiniMap>();
				GameObject panel = At(Obj("minimapPanel"), 1, 0.86f, 1);
				Picture(panel, "minimapPanel", new Rect());
				// The panel's script is pointed at the minimap object of the same scene.
				panel.AddComponent<IngameInterfaceMap>().minimap = minimap;
				GameObject lamp = Obj("minimapLight");
				lamp.AddComponent<Light>();
				lamp.AddComponent<MinimapLight>();
				At(Label(Obj("fps"), TextAnchor.LowerLeft).gameObject, 0.01f, 0.01f, 2).AddComponent<fps>();

				GameObject ship = Obj("BonusShip");
				BonusShip bonus = ship.AddComponent<BonusShip>();
				// The holder is a child of the ship, placed at -50, 6, -50, with a renderer.
				bonus.holder = At(Obj("gyros", ship), -50, 6, -50);
				bonus.holder.AddComponent<Renderer>();
				// Indices follow the order of the boxes array: bomb, death, star, stun, time.
				bonus.PrefabBoxBomb = boxes[0];
				bonus.PrefabBoxDeath = boxes[1];
				bonus.PrefabBoxStar = boxes[2];
				bonus.PrefabBoxStun = boxes[3];
				bonus.PrefabBoxTime = boxes[4];
				Obj("IGBanner").AddComponent<IGBanner>();
			});
		}
	}
}
