using UnityEngine;

public class fps : MonoBehaviour
{
	private float updateInterval = 0.5f;
	float accum;
	int frames;
	float timeleft;
	void Start()
	{
		// Needs a GUIText component; without one the script disables itself.
		if(!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame fps, scaled by timeScale, and averages it over each 0.5 s window.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
				
		// Interval ended - update GUI text and start new interval
		if(timeleft <= 0.0)
		{
			// display two fractional digits (f2 format)
			guiText.text = ""+(accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
