/*
 * Shows a clock built from the stored hour and minute strings; once it reads zero, it records a
 * death, swaps the demon and GUI objects, and removes itself.
 */
using UnityEngine;

public class Hora : MonoBehaviour {
	 
	public string hora=""; 
	public string minutos="";
	public string tiempo="";
	
	public GameObject Demonio;
	public GameObject Gui;
	
	private int muertes;
	
	void Start () {
	
	if(PlayerPrefs.HasKey("Muerte"))muertes = PlayerPrefs.GetInt("Muerte");
	else muertes = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
		// This tests last frame's text, so the trigger fires one frame after the stored time
		// reaches zero.
		if(tiempo == "00 : 00"){
			
			muertes++;
			PlayerPrefs.SetInt("Muerte",muertes);
			PlayerPrefs.SetInt("Reset",0);
			Demonio.SetActive(true);
			Gui.SetActive(false);
			Destroy(this);
		}
		hora = PlayerPrefs.GetString("Hora");
		minutos = PlayerPrefs.GetString("Minutos");
		
		tiempo = hora + " : " + minutos;
		
		// Missing keys read as empty strings, leaving just the separator.
		if(tiempo == " : ")GetComponent<GUIText>().text ="no time";
		else GetComponent<GUIText>().text = tiempo; 
		
		
	
	}
}
