using UnityEngine;

public class Fps : MonoBehaviour {
	private float updateInterval = 0.5F;
	private float accum = 0; // FPS accumulated over the interval
	private float frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private UILabel label;
	void Start()
	{
		label=GetComponent<UILabel>();
		timeleft = updateInterval; }
	
	// Update is called once per frame
	void Update () {
		timeleft-= Time.deltaTime;
		// Multiplying by timeScale undoes scaled deltaTime, giving real frames per second.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if( timeleft <= 0.0 )
		{
			// Average of the per-frame rates over about 0.5 s; 15 frames at 30 each shows 30.00.
			label.text=""+(accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
