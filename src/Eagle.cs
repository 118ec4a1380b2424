/*
 * Keeps the eagle idling by playing one of three random animations on its "eagle2" child whenever
 * none is running, and ends the game as lost when a bullet hits it during play.
 */
using UnityEngine;

/// <summary>
/// Hlavny nepriatel
/// </summary>
public class Eagle : MonoBehaviour{
	private Transform eagle;
	
	/// <summary>
	/// Open time
	/// </summary>
	void Start(){
		eagle = transform.FindChild("eagle2");
	}

	/// <summary>
	/// Update time
	/// </summary>
	void Update () {
		if (!eagle.animation.IsPlaying("mavanie01") &&
			!eagle.animation.IsPlaying("rotacia") &&
			!eagle.animation.IsPlaying("mavanie02")){
				// Integer Random.Range excludes its upper bound, so this picks 0, 1 or 2 with
				// equal odds.
				switch(Random.Range(0,3)){
					case 0:
						eagle.animation.Play("mavanie01");
					break;
					case 1:
						eagle.animation.Play("rotacia");						
					break;
					case 2:
						eagle.animation.Play("mavanie02");												
					break;
				}
		}
	}

    /// <summary>
    /// Collision with object
    /// </summary>
    /// <param name="collision">Object</param>
    void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "gula0(Clone)" || collision.gameObject.name == "gula1(Clone)"){
			// The status moves to OVER_LOSE_DELAY right away, so only the first hit starts the
			// lose sequence.
			if (LevelInit.status == Status.GAME){
				LevelInit.status = Status.OVER_LOSE_DELAY;
				GameObject go = Instantiate(Resources.Load("Level/effects/mytankExplode")) as GameObject;
				go.transform.position = gameObject.transform.position;
				Destroy(gameObject);
				LevelInit.Message(Messagetype.EAGLE_DEAD);
				LevelInit.sounds.Play(SoundsType.BULLET_EAGLE, transform.position);
				GameObject.Find("ingameMainCamera(Clone)").SendMessage("EagleDown");
			}
		}
	}
}
