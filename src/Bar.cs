using UnityEngine;

/// <summary>
/// Progresbar
/// </summary>
public class Bar : MonoBehaviour {
	
	/// <summary>
	/// Start time
	/// </summary>
	void Start(){
	}
	
	/// <summary>
	/// Update time
	/// </summary>
	void Update(){
		// speed 0 freezes the animation, so it works as a gauge: each kill in the spree moves
		// 0.0825 s further into the clip.
		animation["bar_anim"].time = 0.0825f * LevelInit.killingSpree;
		animation["bar_anim"].speed = 0;
		animation.Play("bar_anim");
	}
}
