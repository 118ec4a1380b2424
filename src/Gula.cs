/*
 * Moves a bullet each unpaused frame and removes it once it leaves the playing field. When it hits
 * anything but its shooter, it destroys itself and picks a sound and effect by the name of what it
 * hit.
 */
using UnityEngine;

/// <summary>
/// Vlastnosti strely
/// </summary>
public class Gula : MonoBehaviour {
	public int power;
	public float speed;
	public GameObject shooter;
	public int life;
	private bool bb_sound;

	/// <summary>
	/// Open time
	/// </summary>   
	void Start () {
		life = 0;
		bb_sound = true;
		// Bullets not fired by player 0's tank are moved to layer 25.
		if(shooter != LevelInit.players[0].Tank){
			gameObject.layer = 25;
		}
	}	

	/// <summary>
	/// Update time
	/// </summary>   
	void Update () {
		
		if (!LevelInit.pause){
			life ++; //sekundomer
			transform.Translate(0,speed * LevelInit.gameRate, 0);
			// Field bounds: x or z below -0.25, beyond the top or right wall, or a height outside
			// 0..50 destroys the bullet.
			if (transform.position.z < -0.25	 || transform.position.x < -0.25){
				Destroy(gameObject);
			}
			if (transform.position.z > LevelInit.wallTop.transform.position.z || transform.position.x > LevelInit.wallRight.transform.position.x){
				Destroy(gameObject);
			}
			if (transform.position.y < 0  || transform.position.y > 50){
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
    /// Collision with object
    /// </summary>
    void OnCollisionEnter(Collision collision) {
		if (collision.gameObject != shooter)
		{
			// Destroy takes effect at the end of the frame, so the rest of this method can still
			// read transform.position.
			Destroy(gameObject);
			
			if (collision.gameObject.name == "gula0(Clone)" || collision.gameObject.name == "gula1(Clone)"){
				// When two bullets meet, whichever handler runs first plays the sound and silences
				// the other through BbSoundOff, so the clash is heard once.
				if (bb_sound){
					LevelInit.sounds.Play(SoundsType.BULLET_BULLET, transform.position);
					collision.gameObject.SendMessage("BbSoundOff");
				}
			}
			if(collision.gameObject.name == "groundWall(Clone)"){
				LevelInit.sounds.Play(SoundsType.BULLET_WALL, transform.position);
				GameObject go = Instantiate(LevelInit.vybuchStenyTehla) as GameObject;
				go.transform.position = transform.position;
			}
			
			if(collision.gameObject.name == "groundStone(Clone)"){
				// Only power 1 gets the strong-wall sound and steel effect on stone; every other
				// power gets the plain environment sound and shot effect.
				if (power == 1){
					LevelInit.sounds.Play(SoundsType.BULLET_WALL_STRONG, transform.position);
					GameObject go = Instantiate(LevelInit.vybuchStenyKov) as GameObject;
					go.transform.position = transform.position;
				}
				else{
					LevelInit.sounds.Play(SoundsType.BULLET_ENVIRONMENT, transform.position);
					GameObject go = Instantiate(LevelInit.shotCollision) as GameObject;
					go.transform.position = transform.position;
				}
			}
			
			if (collision.gameObject.name == "CollisionGround" ||
				collision.gameObject.name == "CollisionWallBottom" ||
				collision.gameObject.name == "CollisionWallLeft" ||
				collision.gameObject.name == "CollisionWallRight(Clone)" ||
				collision.gameObject.name == "CollisionWallTop(Clone)"){
				LevelInit.sounds.Play(SoundsType.BULLET_ENVIRONMENT, transform.position);
				GameObject go = Instantiate(LevelInit.shotCollision) as GameObject;
				go.transform.position = transform.position;
			}
		}
	}
	
	/// <summary>
	/// Setter for bb_sound
	/// </summary>
	public void BbSoundOff(){
		bb_sound = false;
	}
}
