using UnityEngine;

public class MenuLevelsInit : MonoBehaviour {
	public GameObject back;
	public GameObject points;
	public GameObject number;
	public GameObject click;
	
	public static OMenuLevel[] Levels;
		
	void Start() {
		// Levels must be filled here before the per-level scripts run their Start, since they
		// search this table to find their own slot.
		Levels = new OMenuLevel[6];
		
		for (int i=0; i<6; i++) {
			Levels[i] = new OMenuLevel();
			
			Levels[i].Icon = (GameObject)GameObject.Instantiate(back);
			Levels[i].Text = (GameObject)GameObject.Instantiate(number);
			
			Levels[i].ResultText = (GameObject)GameObject.Instantiate(points);
			
			Levels[i].Order = i;
		}	
	}
}
