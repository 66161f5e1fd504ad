/*
 * Shows the average frame rate of each interval, scaled by the time scale, in fText.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	public float updateInterval = 0.5f;
	
	float accum = 0f;
	int frames = 0;
	float timeleft;

	GameObject fObj;

	public TypogenicText fText;
	
	void Start() {
		timeleft = updateInterval;  
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its own rate. At 60 fps over 0.5 s, about 30 frames add up to 1800,
		// which averages to 60. A time scale of 0 reads as 0 FPS.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0.0)
		{
			float fps = accum / (frames);
			string format = System.String.Format("{0:F2} FPS", fps);
			fText.Text = format;
			
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
