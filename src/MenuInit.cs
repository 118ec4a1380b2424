/*
 * Sets up the main menu. It stores Android activity handles, loads the saved volumes, and creates
 * one persistent music object. It also fills LevelInit's static prefab references from Resources
 * for later scenes. Each frame it applies the music volume and previews the sound volume. OnGUI
 * draws the two sliders that change musicVolume and soundVolume. Other menu buttons read these
 * statics and save them before leaving the scene.
 */
using UnityEngine;

public class MenuInit : MonoBehaviour
{
	public GameObject musicMenu;
	public GameObject soundMenu;
	public static GameObject music;
	public static GameObject sound;
	public static float      musicVolume;
	public static float      soundVolume;
	public GUISkin     musicSliderSkin;
	public GUISkin     musicSliderSkinRed;
	public GUISkin     soundSliderSkin;
	public GUISkin     soundSliderSkinRed;
	/// <summary>
	/// The sound volume last previewed. A change from this value triggers one new preview sound.
	/// </summary>
	private float      helperSaveSoundVolume;
	public GameObject click;
	public static AndroidJavaClass  jc;
	public static AndroidJavaObject jo;
	
	void Start()
	{
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		musicVolume = Save.GetMusicVolume();
		helperSaveSoundVolume = soundVolume = Save.GetSoundVolume();

		// The music object is static and kept across scene loads, so returning to the menu does
		// not create a second one.
		if ( music == null )
		{
			music = Instantiate( musicMenu ) as GameObject;
			DontDestroyOnLoad( music );
		}

		// Each "as GameObject" load yields null if the path is missing or is not a GameObject.
		LevelInit.musicStory1 	= Resources.Load( "music/DST-DoomCity" ) as GameObject;
		LevelInit.musicStory2 	= Resources.Load( "music/DST-Blam" ) as GameObject;
		LevelInit.musicStory3 	= Resources.Load( "music/DST-BloodAndIron" ) as GameObject;
		LevelInit.musicStory4 	= Resources.Load( "music/DST-AngryMod" ) as GameObject;
		LevelInit.musicStory5 	= Resources.Load( "music/DST-CyberOps" ) as GameObject;
		LevelInit.musicStory6 	= Resources.Load( "music/DST-Flak" ) as GameObject;

		LevelInit.scene1 		= Resources.Load( "Level/scene01/scene01" ) as GameObject;
		LevelInit.scene2 		= Resources.Load( "Level/scene02/scene02" ) as GameObject;
		LevelInit.scene3 		= Resources.Load( "Level/scene03/scene03" ) as GameObject;
		LevelInit.scene4 		= Resources.Load( "Level/scene04/scene04" ) as GameObject;
		LevelInit.scene5 		= Resources.Load( "Level/scene05/scene05" ) as GameObject;
		LevelInit.scene6 		= Resources.Load( "Level/scene06/scene06" ) as GameObject;
		LevelInit.wall 			= Resources.Load( "Level/groundWall/groundWall" ) as GameObject;
		LevelInit.stone 		= Resources.Load( "Level/groundStone/groundStone" ) as GameObject;
		LevelInit.eagleRes 		= Resources.Load( "Level/eagle/eagle" ) as GameObject;
		LevelInit.collisionWallRight = Resources.Load( "Level/collisionWalls/CollisionWallRight" ) as GameObject;
		LevelInit.collisionWallTop 	 = Resources.Load( "Level/collisionWalls/CollisionWallTop" 	) as GameObject;
		LevelInit.gameOver 			 = Resources.Load( "Level/gameOver/gameOver" ) as GameObject;
		LevelInit.resultScreen 		 = Resources.Load( "Level/resultScreen/resultScreen" ) as GameObject;
		LevelInit.addScore 			 = Resources.Load( "Level/interface/AddScore" ) as GameObject;


		LevelInit.tankFire  				= Resources.Load( "Level/tank0/tank_fire" ) as GameObject;
		LevelInit.gula0						= Resources.Load( "Level/gula0/gula0" ) as GameObject;
		LevelInit.gula1						= Resources.Load( "Level/gula1/gula1" ) as GameObject;
		LevelInit.myTankExplode				= Resources.Load( "Level/effects/mytankExplode" ) as GameObject;
		LevelInit.vybuchStenyTehla			= Resources.Load( "Level/effects/vibuch_steny_tehla" ) as GameObject;
		LevelInit.vybuchStenyKov			= Resources.Load( "Level/effects/vibuch_steny_kov" ) as GameObject;
		LevelInit.shotCollision				= Resources.Load( "Level/effects/shot_colision" ) as GameObject;
		LevelInit.aiTankExplode				= Resources.Load( "Level/effects/aitankExplode" ) as GameObject;
		LevelInit.resultDoor				= Resources.Load( "Level/resultDoor/resultDoor" ) as GameObject;
		LevelInit.aiTankSpawn				= Resources.Load( "Level/effects/aitankSpawn" ) as GameObject;
		
		LevelInit.aiTank0 			= Resources.Load( "Level/aitank0/aitank0" ) as GameObject; 
		LevelInit.aiTank1 			= Resources.Load( "Level/aitank1/aitank1" ) as GameObject; 
		LevelInit.aiTank2 			= Resources.Load( "Level/aitank2/aitank2" ) as GameObject; 
		LevelInit.aiTank3 			= Resources.Load( "Level/aitank3/aitank3" ) as GameObject; 
		LevelInit.myTank 			= Resources.Load( "Level/tank0/tank" ) as GameObject;
		
	}

	void Update()
	{
		music.audio.volume = musicVolume;
		
		// Creates a preview only when none is playing and the slider has moved, so dragging plays
		// one sample at a time. A finished preview is destroyed, and the next frame can start
		// another.
		if ( sound == null && helperSaveSoundVolume != soundVolume )
		{
			sound = Instantiate( soundMenu ) as GameObject;
			sound.audio.volume = soundVolume;
			helperSaveSoundVolume = soundVolume;
		}
		else if ( sound != null && !sound.audio.isPlaying )
		{
			DestroyImmediate( sound );
		}
		
		// In Unity the Android back button arrives as Escape, so it quits from the menu.
		if ( Input.GetKeyDown( KeyCode.Escape ) )
			Application.Quit();
	}
	
	void OnGUI()
	{
		// A red skin is shown while the volume is exactly zero.
		if ( musicVolume == 0 )
			GUI.skin = 	musicSliderSkinRed;
		else
			GUI.skin = 	musicSliderSkin;

		// Both sliders run from 0 to 1 and start at 1/1.5 of the screen width. The music slider's
		// top is height minus height/1.1, and the sound slider's is height minus height/1.25. For
		// example, a height of 1000 puts them at about 91 and 200.
		musicVolume = GUI.HorizontalSlider(new Rect(Screen.width/1.5f,Screen.height-Screen.height/1.1f,Screen.width/3.8f,32),
		                                  musicVolume, 0.0f, 1.0f);

		if ( soundVolume == 0 )
			GUI.skin = 	soundSliderSkinRed;
		else
			GUI.skin = 	soundSliderSkin;

		soundVolume = GUI.HorizontalSlider(new Rect(Screen.width/1.5f,Screen.height-Screen.height/1.25f,Screen.width/3.8f,32),
		                                  soundVolume, 0.0f, 1.0f);

	}
}
