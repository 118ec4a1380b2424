/*
 * Plays a one-shot sound by instantiating the prefab chosen by SoundsType at the given position
 * with the menu's volume; types without their own case fall back to the begin sound.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
	/// <summary>
	/// Each case in Play instantiates exactly one of these prefabs, so adding a sound means adding
	/// a field, a SoundsType value and a case.
	/// </summary>
	public GameObject soundBegin;
	public GameObject soundShotNormal;
	public GameObject soundShotUpgrade;
	public GameObject soundExplosionMy;
	public GameObject soundExplosionEnemy;
	public GameObject soundBulletBullet;
	public GameObject soundBulletEagle;
	public GameObject soundBulletWall;
	public GameObject soundBulletWallStrong;
	public GameObject soundBulletEnvironment;
	public GameObject soundBulletTankNoKill;
	public GameObject soundSpawn;
	public GameObject soundStar;
	public GameObject soundSkullShieldLife;
	public GameObject soundStun;
	public GameObject soundPoints1;
	public GameObject soundPoints2;
	public GameObject soundPoints3;
	public GameObject soundBarFull;
	public GameObject soundWin;
	public GameObject soundLose;
	public GameObject soundButtonClick;
	public GameObject soundDoors;

	public void Play(SoundsType soundsType, Vector3 position)
	{
		// If Instantiate fails on an unassigned prefab, or the copy has no AudioSource, the
		// exception is caught below and the sound is skipped; an object created before the failure
		// stays in the scene.
		try
		{
			// go is assigned in every branch including default, so it is definitely set after the
			// switch.
			GameObject go;

			switch(soundsType)
			{
				case SoundsType.BEGIN:
					go = Object.Instantiate(soundBegin) as GameObject;
				break;
	
				case SoundsType.SHOT_NORMAL:
					go = Object.Instantiate(soundShotNormal) as GameObject;
				break;

				case SoundsType.SHOT_UPGRADE:
					go = Object.Instantiate(soundShotUpgrade) as GameObject;
				break;

				case SoundsType.EXPLOSION_MY:
					go = Object.Instantiate(soundExplosionMy) as GameObject;
				break;

				case SoundsType.EXPLOSION_ENEMY:
					go = Object.Instantiate(soundExplosionEnemy) as GameObject;
				break;

				case SoundsType.BULLET_BULLET:
					go = Object.Instantiate(soundBulletBullet) as GameObject;
				break;

				case SoundsType.BULLET_EAGLE:
					go = Object.Instantiate(soundBulletEagle) as GameObject;
				break;

				case SoundsType.BULLET_WALL:
					go = Object.Instantiate(soundBulletWall) as GameObject;
				break;

				case SoundsType.BULLET_WALL_STRONG:
					go = Object.Instantiate(soundBulletWallStrong) as GameObject;
				break;

				case SoundsType.BULLET_ENVIRONMENT:
					go = Object.Instantiate(soundBulletEnvironment) as GameObject;
				break;

				case SoundsType.BULLET_TANK_NO_KILL:
					go = Object.Instantiate(soundBulletTankNoKill) as GameObject;
				break;

				case SoundsType.SPAWN:
					go = Object.Instantiate(soundSpawn) as GameObject;
				break;

				case SoundsType.STAR:
					go = Object.Instantiate(soundStar) as GameObject;
				break;
				
				case SoundsType.SKULL_SHIELD_LIFE:
					go = Object.Instantiate(soundSkullShieldLife) as GameObject;
				break;

				case SoundsType.STUN:
					go = Object.Instantiate(soundStun) as GameObject;
				break;

				case SoundsType.POINTS1:
					go = Object.Instantiate(soundPoints1) as GameObject;
				break;

				case SoundsType.POINTS2:
					go = Object.Instantiate(soundPoints2) as GameObject;
				break;

				case SoundsType.POINTS3:
					go = Object.Instantiate(soundPoints3) as GameObject;
				break;

				case SoundsType.BAR_FULL:
					go = Object.Instantiate(soundBarFull) as GameObject;
				break;

				case SoundsType.WIN:
					go = Object.Instantiate(soundWin) as GameObject;
				break;

				case SoundsType.LOSE:
					go = Object.Instantiate(soundLose) as GameObject;
				break;

				case SoundsType.BUTTON_CLICK:
					go = Object.Instantiate(soundButtonClick) as GameObject;
				break;

				case SoundsType.DOORS:
					go = Object.Instantiate(soundDoors) as GameObject;
				break;

				// Any value without its own case plays the begin sound rather than nothing.
				default:
					go = Object.Instantiate(soundBegin) as GameObject;
				break;
			}
	
			// Every instance gets the same name, "sound", whichever prefab it came from.
			go.name = "sound";
			// Volume is read from the static MenuInit.soundVolume at play time, so a volume change
			// affects only sounds started afterwards.
			go.audio.volume = MenuInit.soundVolume;
			go.transform.position = position;
		}
		catch(System.Exception)
		{
		}
	}
}
