/*
 * An enemy slot that Worker advances one step per call. Construction shows a spawn effect, plays a
 * sound and links the effect to this object. Once ReadyToSpawn is set, 120 further calls swap the
 * effect for a tank of random type and difficulty, and Live turns false once that tank is gone.
 */
using UnityEngine;

/// <summary>
/// Trieda pre nepriatela
/// </summary>
public class Opponent
{
    private GameObject tank;
	private bool readyToSpawn;
	private GameObject startEffect;
	private Vector3 startPosition;
	private bool live = true;
    private int startupCounter = 120;
	
	/// <summary>
    /// Konstruktor, vytvara novy tank nepriatela v hre
	/// </summary>
	public Opponent (Vector3 pos)
	{
		startPosition = pos;
		startEffect = Object.Instantiate(LevelInit.aiTankSpawn) as GameObject;
		startEffect.transform.position = startPosition;
		LevelInit.sounds.Play(SoundsType.SPAWN, startPosition);
		startEffect.GetComponent<EffectStart>().opponent = this;
		LevelInit.releasedOpponents++;
	}
 
    /// <summary>
    /// Popisovac pre tank nepriatela
    /// </summary>
    public GameObject Tank
    {
        get {return tank;}
    }

    public bool Live
    {
        get { return live; }
    }

	public bool ReadyToSpawn
	{
		get{return readyToSpawn;}
		set{readyToSpawn = value;}
	}
	
	public int StartupCounter{
		get{return startupCounter;}
		set{startupCounter = value;}
	}
	public GameObject StartEffect{
		get{return startEffect;}
	}
	public Vector3 StartPosition{
		get{return startPosition;}
	}
	
    /// <summary>
    /// Metoda pre pracu s tank nepriatela
    /// </summary>
    public void Worker()
    {		
		// The countdown pauses until ReadyToSpawn is true, and the inner block runs once, on the
		// call that brings the counter to zero.
		if (startupCounter > 0 && readyToSpawn) {
			startupCounter --;
			if (startupCounter == 0){
				Object.Destroy(startEffect);
				int startTankType = GetTankType();
				switch (startTankType){
					case 0:
						tank = Object.Instantiate(LevelInit.aiTank0) as GameObject;
					break;
					case 1:
						tank = Object.Instantiate(LevelInit.aiTank1) as GameObject;
					break;
					case 2:
						tank = Object.Instantiate(LevelInit.aiTank2) as GameObject;
					break;
					case 3:
						tank = Object.Instantiate(LevelInit.aiTank3) as GameObject;
					break;
					default:
						tank = Object.Instantiate(LevelInit.aiTank0) as GameObject;
					break;
				}
				tank.transform.position = startPosition;
				tank.GetComponent<AItank>().difficulty = GetTankDifficulty();
				tank.GetComponent<AItank>().type = startTankType;
			}
		}
		if (startupCounter == 0 && tank != null){
			// A tank that falls below y -10 is destroyed, after which Live turns false.
			if (tank.transform.position.y < -10){
				Object.Destroy(tank);
			}
		}
		if (startupCounter == 0 && tank == null){
			live = false;
		}		
    }
	
	// Typ tanku
	private int GetTankType(){
		int tmp = Random.Range(0, 100000);
		// Thresholds fall as the round rises. At round 1 they are about 98438, 96387 and 75802, so
		// roughly 76% of tanks are type 0. At round 20 they become 75000, 50000 and 25000, giving
		// each type 25%.
		if (tmp > 75000f * (79.799995f - LevelInit.round + 1) / 60.8f) return 3;
		if (tmp > 50000f * (39.48f - LevelInit.round + 1) / 20.48f) return 2;
		if (tmp > 25000f * (28.35f - LevelInit.round + 1) / 9.35f) return 1;
		return 0;
	}			

	// Obtiažnos tanku
	private int GetTankDifficulty(){ //0 = lah, 1 = normal, 2 = hard

		int tmp = Random.Range(0, 100000);
		if (LevelInit.levelDifficulty == 0){
			// Round 1 gives a bound near 91364 (about 9% harder tanks) and round 20 gives 5000
			// (95%); difficulty 0 picks 0 or 1, any other difficulty picks 1 or 2.
			if (tmp > (5000f * (20.100002f - LevelInit.round + 1) / 1.1f)) return 1;
			else return 0;
		}

		if (tmp > (5000f * (20.100002f - LevelInit.round + 1) / 1.1f)) return 2;
		else return 1;
	}
}
