/*
 * Each frame, this fills a TextMesh, a GUIText or both with up to three joined lines, in English
 * when the "Ingles" key is stored and in Castilian otherwise.
 */
using UnityEngine;


public class Idioma : MonoBehaviour {

	public bool Gui = true;
	public bool textMesh = false;
	public string Castellano ="";
	public string Castellano2 ="";
	public string Castellano3 ="";
	
	public string Ingles ="";
	public string Ingles2 ="";
	public string Ingles3 ="";
	
	
	void Update(){
	
	// Only the key's presence counts; its stored value is ignored.
	if(PlayerPrefs.HasKey("Ingles")){
		if(textMesh == true){
			GetComponent<TextMesh>().text = Ingles;
		// Each later check overwrites the text, so the longest filled form wins; with line three
		// set and line two empty, "A" and "C" become "A\n\nC".
		if(Ingles2 !=  "")
		GetComponent<TextMesh>().text = Ingles + "\n"+Ingles2;
		if(Ingles3 !=  "")
		GetComponent<TextMesh>().text = Ingles + "\n"+Ingles2 +"\n"+Ingles3;
		}
			// When both flags are set, both blocks run.
			if(Gui == true){
			GetComponent<GUIText>().text = Ingles;
		if(Ingles2 !=  "")
		GetComponent<GUIText>().text = Ingles + "\n"+Ingles2;
		if(Ingles3 !=  "")
		GetComponent<GUIText>().text = Ingles + "\n"+Ingles2 +"\n"+Ingles3;
		
			}
	}
	
	
	else{
		// This is the same sequence as the English branch.
		if(textMesh == true){
			GetComponent<TextMesh>().text = Castellano;
		if(Castellano2 !=  "")
		GetComponent<TextMesh>().text = Castellano + "\n"+Castellano2;
		if(Castellano3 !=  "")
		GetComponent<TextMesh>().text = Castellano + "\n"+Castellano2 +"\n"+Castellano3;
		}
			if(Gui == true){
			GetComponent<GUIText>().text = Castellano;
		if(Castellano2 !=  "")
		GetComponent<GUIText>().text = Castellano + "\n"+Castellano2;
		if(Castellano3 !=  "")
		GetComponent<GUIText>().text = Castellano + "\n"+Castellano2 +"\n"+Castellano3;
		
		
		}
		
		
		
		
	}
	
	
	
	}
	
}
