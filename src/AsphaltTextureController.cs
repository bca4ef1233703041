/*
 * Averages per-frame rates over windows of updateInterval seconds into fps and a two-decimal "FPS"
 * label.
 */
using UnityEngine;

public class AsphaltTextureController : MonoBehaviour {
	private float speed=1000;
	private float accum = 0;
	private int frames = 0;
	public float updateInterval = 0.5f;
	/// <summary>
	/// Starts at zero, so the very first Update already closes an interval with one sampled frame.
	/// </summary>
	float timeleft;
	float fps;
	string format;
	void Update(){
		
		timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 ){
			
			fps = accum/frames;
			format = System.String.Format("{0:F2} FPS",fps);
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
			
		}
	}
}
