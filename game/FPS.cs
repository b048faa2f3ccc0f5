/*
 * Averages timeScale divided by deltaTime over every frame in each updateInterval and writes the
 * result, rounded, to the GUIText. If there is no GUIText, it disables itself in Start.
 */
using UnityEngine;
using System;

[Serializable]
public class FPS : MonoBehaviour {

	public float updateInterval = 0.5f;
	
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
	void  Start (){
		if( !GetComponent("GUIText") )
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}

		timeleft = updateInterval;
	}

	void  Update (){
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		
		if( timeleft <= 0 )
		{
			// With 0.02 s frames and a timeScale of 1, each frame adds 50, so 25 frames shows
			// "50".
			GetComponent<GUIText>().text = ""+(accum/frames).ToString("f0");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
