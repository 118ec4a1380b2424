/*
 * Shows a floating score label that grows from zero scale, holds, fades out and destroys itself,
 * timed by counting frames.
 */
using UnityEngine;

/// <summary>
/// Score manager
/// </summary>
public class AddScore : MonoBehaviour {
	public int score;
	public Vector3 position;
	public Color color;
	private TextMesh tm;

	private int life = 40;

	void Start () {
		/* position*/
		transform.position = new Vector3 (position.x, 2, position.z);
		/* nulova velkost textu */
		transform.localScale = new Vector3 (0f, 0f, 0f);
		
		tm = GetComponent<TextMesh>();
		/* vypis bodov */
		tm.text = score.ToString(); 
		//render
		tm.renderer.material.color = color;
		//velkost textu
		tm.fontSize = (int) Image2d.GetResize(150,2560);
	}
	
	void Update () {
		// life starts at 40: frames with life 39..21 grow the scale by 0.05 each (19 frames,
		// reaching 0.95), 20..0 hold, -1..-30 fade alpha from about 0.97 to 0, and -31 destroys.
		life --;
		
		if (life > 20){
			transform.localScale = new Vector3(transform.localScale.x + 0.05f , transform.localScale.y + 0.05f, transform.localScale.z + 0.05f);
		}
		else if (life < - 30){
			Death ();
		}
		else if (life < 0){
			color.a = 0.03333f * (30 + life);
			tm.renderer.material.color = color;
		}
	}
	
    void Death()
    {
		Destroy(gameObject);
    }
}
