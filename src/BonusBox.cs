using UnityEngine;

/// <summary>
/// Bonusova truhlica
/// </summary>
public class BonusBox : MonoBehaviour {
	public BonusBox.BoxType boxType;
    private int lifeSpan;
    private int lifeCounter;
	public GameObject polgula;
	public GameObject kocka;
	private Color color1;
	private Color color2;

	public enum BoxType{
		/// <summary>
		/// Bomba
		/// </summary>
		bomb,	

		/// <summary>
		/// Zabitie
		/// </summary>	
		death,	

		/// <summary>
		/// Zivot
		/// </summary>	
		star,	

		/// <summary>
		/// Zmrazenie
		/// </summary>
		stun,	

		/// <summary>
		/// Pridanie casu
		/// </summary>	
		time	
	}
	
	/// <summary>
	/// Open time
	/// </summary>    
	void Start () {

		/* Zivotnost */
		if (boxType == BoxType.death){
			// Frame counts: a death box lasts 2400-4799 frames, other boxes 600-1199.
			lifeSpan = Random.Range(2400,4800);
		}
		else{
			lifeSpan = Random.Range(600,1200);
		}
        lifeCounter = 0;
		color1 = polgula.renderer.material.color;
		color2 = kocka.renderer.material.color;
	}
    
	/// <summary>
	/// Update time
	/// </summary>   
	void Update () {
		
		if (!LevelInit.pause){
			// The counter is frozen while paused, so the box does not age during the pause.
			lifeCounter ++;
			if (lifeCounter > lifeSpan){
				// Fades over 30 frames past lifeSpan, with alpha falling from about 0.97 to 0.
				color1.a = 0.03333f*(30 - (lifeCounter - lifeSpan));
				color2.a = 0.03333f*(30 - (lifeCounter - lifeSpan));
				polgula.renderer.material.color = color1;
				kocka.renderer.material.color = color2;
			}
			// Exact match is enough, since the counter rises by one per frame.
			if (lifeSpan + 30 == lifeCounter){
				Death ();
			}
		}
	}

    /// <summary>
    /// Collision with object
    /// </summary>
    /// <param name="collision">Object</param>
    void OnCollisionEnter(Collision collision)
	{
		
		// Shots from either bullet type, or the player's tank, consume the box.
		if (collision.gameObject.name == "gula0(Clone)"|| collision.gameObject.name == "gula1(Clone)" || collision.gameObject.name == "tank(Clone)"){
			Death ();
		}
	}

    /// <summary>
    /// Destroy in game
    /// </summary>
    void Death()
    {
		Destroy(gameObject);
    }
}
