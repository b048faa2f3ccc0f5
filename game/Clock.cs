/*
 * Drives an analog clock whose time carries between scenes in the PlayerPrefs strings "Hora" and
 * "Minutos". Start restores the saved time, or 23:50 if none is saved, then takes off two minutes
 * per count in "Muerte". Update writes the time back every frame, advances it at clockSpeed with a
 * tick sound, and rotates the three hands.
 */
using UnityEngine;

public class Clock : MonoBehaviour {
	
	public  float clockSpeed = 1f;
	public int minutes;
	public int hour;
	public AudioClip sonido;
	string Hora;
	string Minutos;
	string tiempo;
	int seconds;
	
	float msecs;
	
	GameObject pointerSeconds;
	GameObject pointerMinutes;
	GameObject pointerHours;
	
	void Start () {
	   if (PlayerPrefs.HasKey("Hora")){
		tiempo = PlayerPrefs.GetString("Hora");
		hour = int.Parse(tiempo);
	   }else{
		hour = 23;
	   }
       if (PlayerPrefs.HasKey("Minutos")){
		tiempo = PlayerPrefs.GetString("Minutos");
		// For example, a saved "40" with 3 deaths gives 34.
		minutes = int.Parse(tiempo) - PlayerPrefs.GetInt("Muerte")*2;
	   }else{
		minutes = 50 - PlayerPrefs.GetInt("Muerte")*2;
	   }
	// Minutes below zero are taken from the hour before, e.g. 5 saved minutes and 3 deaths gives 59.
	while (minutes < 0){
		minutes += 60;
		hour = (hour + 23) % 24;
	}
	pointerSeconds = transform.Find("rotation_axis_pointer_seconds").gameObject;
	pointerMinutes = transform.Find("rotation_axis_pointer_minutes").gameObject;
	pointerHours = transform.Find("rotation_axis_pointer_hour").gameObject;
	msecs = 0;
	seconds = 0;
	} 
	
	void Update(){
		if (hour < 10){
		// Values are padded to two digits, so hour 7 is stored as "07", which int.Parse in Start
		// reads back as 7.
		PlayerPrefs.SetString("Hora","0" + hour);
		}else{
		PlayerPrefs.SetString("Hora","" + hour);
		}
		if (minutes < 10){
		PlayerPrefs.SetString("Minutos","0" + minutes);
		}else{
		PlayerPrefs.SetString("Minutos","" + minutes);
		}	
		// Whole seconds are taken off and the remainder is kept; at most one second is ticked per
		// frame.
		msecs += Time.deltaTime*clockSpeed; 
		if(msecs >= 1.0f){
			msecs--;
			seconds++;
			GetComponent<AudioSource>().PlayOneShot(sonido);
			if(seconds >= 60){
				seconds = 0; 
				minutes++;
				if(minutes >= 60)
				{
					minutes = 0;
					hour++;
					if(hour >= 24)
					{
						hour = 0;
					}
				}    
			}
		}
		
		// A second or a minute is 6 degrees. The hour hand moves 30 degrees per hour plus 0.5 per
		// minute, so 23:50 gives 690 + 25 = 715.
		float angleForSeconds = 6*seconds;
		float angleForMinutes = 6*minutes;
		float angleForHours = (30*hour) + (0.5f*minutes); 
		
		pointerSeconds.transform.localEulerAngles = new Vector3(0, 0, angleForSeconds);
		pointerMinutes.transform.localEulerAngles = new Vector3(0, 0, angleForMinutes);
		pointerHours.transform.localEulerAngles = new Vector3(0, 0, angleForHours);
	}
}
