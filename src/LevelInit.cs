/*
 * Sets up a level when its scene starts and then drives it each frame, keeping shared level state
 * in static fields that other classes read. Start resets counters and score arrays, and loads the
 * grid through Levels.GetLevel, which also fills the eagle, player and spawn positions and
 * countAllOpponents. It then builds scenery, blocks, players, opponents, camera and music. Update
 * toggles pause, decays the spree multiplier, updates players and opponents, then checks status.
 * CollectPoints adds scores into two arrays that the Get*Points methods sum.
 */
using UnityEngine;
using System.Collections;

public class LevelInit : MonoBehaviour {

	public static int story;
	public static int round;
	/// <summary>
	/// Indexed [row, column]; row 0 is placed at the largest z, as DrawLevel shows.
	/// </summary>
	public static MapPart[,] map;
	public static string mapSize;
	public static int levelDifficulty;
	public static float gameRate = 1f;
	public static GameObject wallTop;
	public static GameObject wallRight;
	public static GameObject eagle;
	public static OnePlayer[] players;
	public static int countPlayers;
	/// <summary>
	/// Index into players and Levels.playerTank; it has to be set before any OnePlayer is
	/// constructed.
	/// </summary>
	public static int me;
	/// <summary>
	/// Set by Levels.GetLevel. When deadTanks reaches it the level is won, and when
	/// releasedOpponents reaches it respawns stop.
	/// </summary>
	public static int countAllOpponents;
	public static int releasedOpponents;
	public static int deadTanks;
	public static ArrayList opponents;
	/// <summary>
	/// CheckStatus also reads any value above 99 as a loss and then stores -1; a shown win is
	/// stored as -2.
	/// </summary>
	public static int status; //0=playing, 1=Level succeded, -1=Level failed
	
	public static int[] typeOfDeadTanks;
	public static int[] typeOfEffects;
	/// <summary>
	/// Score multiplier kept between 1 and 50: CollectPoints raises and caps it, and Update lowers
	/// it by 0.15 per unpaused frame, so going from 50 back to 1 takes about 327 frames.
	/// </summary>
	public static float killingSpree;
	public static IngameInterfaceMessageManager messageManager;
	
	public static Sounds sounds;
	
	public static bool pause;
	
	//Prefabs
	//Music
	public static GameObject musicStory1;
	public static GameObject musicStory2;
	public static GameObject musicStory3;
	public static GameObject musicStory4;
	public static GameObject musicStory5;
	public static GameObject musicStory6;
	//Hierarchy
	public static GameObject scene1;
	public static GameObject scene2;
	public static GameObject scene3;
	public static GameObject scene4;
	public static GameObject scene5;
	public static GameObject scene6;
	public static GameObject wall;
	public static GameObject stone;
	public static GameObject eagleRes;
	public static GameObject collisionWallRight;
	public static GameObject collisionWallTop;
	public static GameObject gameOver;
	public static GameObject resultScreen;
	public static GameObject addScore;
	//Teleso
	public static GameObject tankFire;
	public static GameObject gula0;
	public static GameObject gula1;
	public static GameObject myTankExplode;
	public static GameObject vybuchStenyTehla;
	public static GameObject vybuchStenyKov;
	public static GameObject shotCollision;
	public static GameObject aiTankExplode;
	public static GameObject resultDoor;
    public static GameObject aiTankSpawn;
	public static GameObject aiTank0;
    public static GameObject aiTank1;
    public static GameObject aiTank2;
    public static GameObject aiTank3;
    public static GameObject myTank;
	
	/// <summary>
	/// Order matters here. countPlayers must be set before Levels.GetLevel, because its FindTank
	/// sizes the player arrays from it. The grid and positions must exist before DrawLevel,
	/// StartPlayers and StartOpponents read them.
	/// </summary>
	void Start() {
		
		pause = false;
		
		status = Status.GAME;
		countPlayers = 1;
		releasedOpponents = 0;
		deadTanks = 0;
		
		// Difficulty is looked up per story; 0 triples the CollectPoints divisor and lowers the
		// GetTimePoints factor.
		levelDifficulty = PakyInit.difficulty[story];
		
		typeOfDeadTanks = new int[4];
		typeOfDeadTanks[0] = 0;
		typeOfDeadTanks[1] = 0;
		typeOfDeadTanks[2] = 0;
		typeOfDeadTanks[3] = 0;
		
		typeOfEffects = new int[6];
		typeOfEffects[0] = 0;
		typeOfEffects[1] = 0;
		typeOfEffects[2] = 0;
		typeOfEffects[3] = 0;
		typeOfEffects[4] = 0;
		typeOfEffects[5] = 0;
		
		killingSpree = 1f;
		
		// Besides the grid, this also sets Levels.eagle, Levels.playerTank, Levels.aiTankSpawn and
		// countAllOpponents, which are used below.
		map = Levels.GetLevel(story, round);
		mapSize = Levels.GetLevelSize(map);
		messageManager = GameObject.Find("messageManager").GetComponent<IngameInterfaceMessageManager>();
		sounds = GameObject.Find("sounds").GetComponent<Sounds>();

		ShowEnvironment();
		DrawLevel();

		StartPlayers();
		StartOpponents();
		StartCamera();
		
		// The menu music is destroyed before the story track takes the same static slot, so only
		// one track plays; stories outside 0–5 get the first track.
		DestroyImmediate(MenuInit.music);
		switch(story) {
			case 0: MenuInit.music = (GameObject) Instantiate(musicStory1);break;
			case 1: MenuInit.music = (GameObject) Instantiate(musicStory2);break;
			case 2: MenuInit.music = (GameObject) Instantiate(musicStory3);break;
			case 3: MenuInit.music = (GameObject) Instantiate(musicStory4);break;
			case 4: MenuInit.music = (GameObject) Instantiate(musicStory5);break;
			case 5: MenuInit.music = (GameObject) Instantiate(musicStory6);break;
			default: MenuInit.music = (GameObject) Instantiate(musicStory1);break;
		}
		MenuInit.music.audio.volume = MenuInit.musicVolume;
		
		sounds.Play(SoundsType.BEGIN, new Vector3(0,0,0));
	}
	
	void Update() {
		
		// Pause toggles only while the level is running, so the result and game-over screens can't
		// be paused.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
			if(status == Status.GAME)
				pause = !pause;
		
		if(!pause) {
			killingSpree -= 0.15f;
			if(killingSpree < 1f)
				killingSpree = 1f;
			UpdatePlayers();
			UpdateOpponents();
			CheckStatus();
		}
	}
	
	void ShowEnvironment() {
		switch(story) {
			case 0: Instantiate(scene1);break;
			case 1: Instantiate(scene2);break;
			case 2: Instantiate(scene3);break;
			case 3: Instantiate(scene4);break;
			case 4: Instantiate(scene5);break;
			case 5: Instantiate(scene6);break;
			default: Instantiate(scene1);break;
		}
	}
	
	/// <summary>
	/// Only wall and stone cells get an Up object; empty, block and wood cells get none. Every cell
	/// is placed at x = column*0.5 with z flipped: on a 52-row grid, row 0 sits at z 25.5 and row
	/// 51 at z 0.
	/// </summary>
	void DrawLevel() {
		
		SetCollisionWalls();
		
		for(int i = 0; i < map.GetLength(0); i ++) {
			for(int j = 0; j < map.GetLength(1); j ++) {
				switch(map[i, j].Type) {
					case MapPartType.empty: break;
					case MapPartType.wall: map[i, j].Up = (GameObject) Instantiate(wall); break;
					case MapPartType.stone: map[i, j].Up = (GameObject) Instantiate(stone); break;
					default: break;
				}
				if(map[i, j].Up != null)
					map[i, j].Up.transform.parent = transform;
				map[i, j].SetPosition(new Vector3(j * 0.5f, 0, (map.GetLength(0) - i - 1) * 0.5f));
				map[i, j].Identity = new Vector2(i, j);
			}
		}
		//hide blocks to view faster
		StaticBatchingUtility.Combine(gameObject);
		
		eagle = (GameObject) Instantiate(eagleRes);
		eagle.transform.position = new Vector3(Levels.eagle.x, 0.7f, Levels.eagle.y);
	}
	
	/// <summary>
	/// Walls sit a quarter cell past the last cell centre. With 52 cells of width 0.5, the last
	/// centre is 25.5, so the wall is at 25.75.
	/// </summary>
	void SetCollisionWalls() {
		wallRight = (GameObject) Instantiate(collisionWallRight);
		wallTop = (GameObject) Instantiate(collisionWallTop);
		wallRight.transform.position = new Vector3(map.GetLength(0) * 0.5f - 0.25f, 0, 0);
		wallTop.transform.position = new Vector3(0, 0, map.GetLength(1) * 0.5f - 0.25f);
	}
	
	void StartPlayers() {
		// me is set first because the OnePlayer constructor reads Levels.playerTank[LevelInit.me].
		me = 0;
		players = new OnePlayer[countPlayers];
		for(int i = 0; i < countPlayers; i ++) {
			players[i] = new OnePlayer();
		}
	}
	
	void StartCamera() {
		Instantiate(Resources.Load("Level/ingameMainCamera/ingameMainCamera"));
	}
	
	void UpdatePlayers() {
		for(int i = 0; i < countPlayers; i ++) {
			players[i].UpdateTank();
		}
	}
	
	/// <summary>
	/// Scans the whole grid and returns the (row, column) stored by DrawLevel, or (-1, -1) when no
	/// cell's Up is the given object.
	/// </summary>
	public static Vector2 FindUp(GameObject gameObject) {
		for(int i = 0; i < map.GetLength(0); i ++) {
			for(int j = 0; j < map.GetLength(1); j ++) {
				if(map[i, j].Up != null && map[i, j].Up == gameObject)
					return map[i, j].Identity;
			}
		}
		return new Vector2(-1,-1);
	}
	
	/// <summary>
	/// Creates one opponent per spawn found by Levels.FindSpawns, at height 0.5; releasedOpponents
	/// is not changed here.
	/// </summary>
	void StartOpponents() {
		opponents = new ArrayList();
        for (int i = 0; i < Levels.aiTankSpawn.Count; i++)
        {
			opponents.Add(new Opponent(new Vector3(((Vector2) Levels.aiTankSpawn[i]).x, 0.5f, ((Vector2) Levels.aiTankSpawn[i]).y)));
		}
	}
	
	/// <summary>
	/// Runs live opponents and replaces dead ones at their start position while releasedOpponents
	/// is below countAllOpponents. The loop runs once per spawn point, not once per list entry.
	/// </summary>
	void UpdateOpponents() {
        // Removing at i shifts later entries down, so i steps back to visit the opponent moved into
        // slot i; a respawn is appended at the end. Any cast or index failure is swallowed.
        for (int i = 0; i < Levels.aiTankSpawn.Count; i++)
        {
            try
            {
				if(((Opponent) opponents[i]).Live) {
					((Opponent) opponents[i]).Worker();
				}
				else {
					Vector3 startPosition = ((Opponent) opponents[i]).StartPosition;
					opponents.RemoveAt(i--);
					if(releasedOpponents < countAllOpponents)
						opponents.Add(new Opponent(startPosition));
				}
			}
			catch(System.Exception) {}
		}
		
		// With 20 opponents, the 20th death ends the level; the status test stops a second
		// LEVEL_COMPLETE message. CheckStatus runs next in the same frame.
		if(deadTanks >= countAllOpponents && status == Status.GAME) {
			status = 1;
			Message(Messagetype.LEVEL_COMPLETE);
		}
	}
	
	/// <summary>
	/// Each branch rewrites status so its screen and sound fire only once. The lookup is wrapped
	/// because Find returns null when no active object has that name.
	/// </summary>
	void CheckStatus() {
		if(status > 99) {
			Instantiate(gameOver);
			status = -1;
			sounds.Play(SoundsType.LOSE, new Vector3(0, 0, 0));
			try {
				GameObject.Find("MobileControls").SetActive(false);
			}
			catch(System.Exception) {}
		}
		else if(status == 1) {
			Instantiate(resultScreen);
			status = -2;
			sounds.Play(SoundsType.WIN, new Vector3(0, 0, 0));
			try {
				GameObject.Find("MobileControls").SetActive(false);
			}
			catch(System.Exception) {}
		}
	}
	
	/// <summary>
	/// Points = base × koef × type factor × current spree ÷ difficulty divisor, truncated, with a
	/// minimum of 1; the spree is raised after scoring. Example: type 1, life 0 (becomes 1), koef
	/// 1, spree 1, difficulty not 0 gives 21·1.1 = 23.1, so 23 points, and the spree becomes 36. On
	/// difficulty 0 the divisor is 3, giving 7. Types other than 1–4 and 10–15 score 0 with a white
	/// popup.
	/// </summary>
	public static void CollectPoints(int life, float koef, int type, Vector3 position) {
		int points = 0;
		Color color = Color.white;
		int difficultyKoef = levelDifficulty == 0 ? 3 : 1;
		
		life ++;
		
		if(type == 1) {
			points = (int) ((20 + life) * koef * 1.1f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfDeadTanks[0] += points;
			killingSpree += 35;
			color = Color.green;
		}
		if(type == 2) {
			points = (int) ((20 + life) * koef * 2.4f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfDeadTanks[1] += points;
			killingSpree += 45;
			color = Color.green;
		}
		if(type == 3) {
			points = (int) ((20 + life) * koef * 3.7f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfDeadTanks[2] += points;
			killingSpree += 40;
			color = Color.green;
		}
		if(type == 4) {
			points = (int) ((20 + life) * koef * 5f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfDeadTanks[3] += points;
			killingSpree += 50;
			color = Color.green;
		}
		if(type == 10) {
			points = (int) (22 * koef * 1.4f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfEffects[0] += points;
			killingSpree += 15;
			color = Color.red;
		}
		if(type == 11) {
			points = (int) (20 * koef * 1.2f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfEffects[1] += points;
			killingSpree += 35;
			color = Color.blue;
		}
		if(type == 12) {
			points = (int) (50 * koef * 1.8f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfEffects[2] += points;
			killingSpree += 20;
			color = Color.magenta;
		}
		if(type == 13) {
			points = (int) (100 * koef * 1.8f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfEffects[3] += points;
			killingSpree += 20;
			color = Color.magenta;
		}
		if(type == 14) {
			points = (int) (20 * koef * 1.8f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfEffects[4] += points;
			killingSpree += 30;
			color = Color.yellow;
		}
		if(type == 15) {
			points = (int) (15 * koef * 1.8f * killingSpree / difficultyKoef);
			if(points < 1)
				points = 1;
			typeOfEffects[5] += points;
			killingSpree += 50;
			color = Color.cyan;
		}
		
		GameObject add = Instantiate(addScore) as GameObject;
		add.GetComponent<AddScore>().position = position;
		add.GetComponent<AddScore>().color = color;
		add.GetComponent<AddScore>().score = points;
		// The cap is checked after the increment, so any award landing at 50 or more plays
		// BAR_FULL, even when the spree was already full.
		if(killingSpree >= 50) {
			killingSpree = 50;
			sounds.Play(SoundsType.BAR_FULL, new Vector3(0, 0, 0));
		}
		if(points < 5000)
			sounds.Play(SoundsType.POINTS1, new Vector3(0, 0, 0));
		else if(points < 10000)
			sounds.Play(SoundsType.POINTS2, new Vector3(0, 0, 0));
		else
			sounds.Play(SoundsType.POINTS3, new Vector3(0, 0, 0));
	}
	
	public static int GetTotalPoints() {
		int points = 0;
		for(int i = 0; i < 4; i ++)
			points += typeOfDeadTanks[i];
		for(int i = 0; i < 6; i ++)
			points += typeOfEffects[i];
		
		return points;
	}
	
	public static int GetTanksPoints() {
		int points = 0;
		for(int i = 0; i < 4; i ++)
			points += typeOfDeadTanks[i];

		return points;
	}
	
	public static int GetEffectsPoints() {
		int points = 0;
		for(int i = 0; i < 6; i ++)
			points += typeOfEffects[i];

		return points;
	}
	
	public static int GetTimePoints() {
		int koef = levelDifficulty == 0 ? 1000 : 3000;
		// Uses the time since the level was loaded; 150 s on difficulty 1 gives 300/150*3000 = 6000.
		int points = (int) (300 / Time.timeSinceLevelLoad * koef);
		return points;
	}
	
	public static void Message(Messagetype type) {
		messageManager.Add(type);
	}
	
}
