/*
 * Builds the rounds menu for LevelInit.story. It starts the menu music if none exists, then
 * creates 21 rounds, each with an icon, a number and a score object, and loads each round's saved
 * score. The per-round scripts find their slot in Start by matching their own object against the
 * static Rounds array.
 */
using UnityEngine;

public class MenuLevelsRoundsInit : MonoBehaviour {
	public GameObject musicMenu;
	public GameObject back;
	public GameObject points;
	public GameObject number;
	public GameObject kladka;
	public GameObject click;
	/// <summary>
	/// Set by the round click handlers to the async load of Level.
	/// </summary>
	public static AsyncOperation aoLoading = null;
	
	public static OMenuLevelRound[] Rounds;
		
	void Start() {
		// The music object is shared through MenuInit and kept across scene loads, so it is
		// created only once.
		if (MenuInit.music == null) {
			MenuInit.music = (GameObject)GameObject.Instantiate(musicMenu);
			MenuInit.music.audio.volume = MenuInit.musicVolume;
			DontDestroyOnLoad(MenuInit.music);
		}
		
		Rounds = new OMenuLevelRound[21];
		
		for (int i=0; i<21; i++) {
			Rounds[i] = new OMenuLevelRound();
			
			Rounds[i].Icon = (GameObject)GameObject.Instantiate(back);
			Rounds[i].Text = (GameObject)GameObject.Instantiate(number);
			
			Rounds[i].ResultText = (GameObject)GameObject.Instantiate(points);
			
			Rounds[i].Order = i;
			
			Rounds[i].Score = Save.LoadLevelScore(LevelInit.story, i);
			
			if (i == 0) {
				Rounds[i].Enabled = true;
			} else {
				// A round unlocks when the previous round's saved score is nonzero. For example,
				// round 3 is locked and gets a kladka object if round 2 scored 0.
				if (Rounds[i-1].Score == 0) {
					Rounds[i].Enabled = false;
					
					Rounds[i].Kladka = (GameObject)GameObject.Instantiate(kladka);
				} else {
					Rounds[i].Enabled = true;
				}
			}
		}	
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MenuLevels");
		}
	}
}

/// <summary>
/// Plain data for one round slot: its spawned menu objects, its saved score and whether it can be
/// opened.
/// </summary>
public class OMenuLevelRound {
	GameObject icon;
	GameObject text;
	GameObject resultText;
	GameObject kladka;
	int order;
	int state;
	int score;
	bool enabled;
	
	public GameObject Icon {
		get {
			return icon;
		}
		set {
			icon = value;
		}
	}
	
	public GameObject Text {
		get {
			return text;
		}
		set {
			text = value;
		}
	}
	
	public GameObject ResultText {
		get {
			return resultText;
		}
		set {
			resultText = value;
		}
	}
	
	public GameObject Kladka {
		get {
			return kladka;
		}
		set {
			kladka = value;
		}
	}
	
	public int Order {
		get {
			return order;
		}
		set {
			order = value;
		}
	}
	
	public int State {
		get {
			return state;
		}
		set {
			state = value;
		}
	}
	
	public int Score {
		get {
			return score;
		}
		set {
			score = value;
		}
	}
	
	public bool Enabled {
		get {
			return enabled;
		}
		set {
			enabled = value;
		}
	}
}
