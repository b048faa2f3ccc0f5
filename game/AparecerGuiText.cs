/*
 * Fades the GUIText and/or GUITexture on this object in or out by changing only the alpha of its
 * color. Start sets the starting alpha (0 to fade in, 1 to fade out), and Update then moves alpha
 * a step each frame toward the other end. The GuiText and GuiTexture flags pick which component is
 * touched, so the chosen component must be on the object.
 */
using UnityEngine;

[System.Serializable]
public class AparecerGuiText : MonoBehaviour {
	public bool Aparecer;
	public bool Desaparecer;
	public float velocidad;
	public bool GuiText = true;
	public bool GuiTexture;

	public virtual void Start(){
		// If both Aparecer and Desaparecer are set, the Desaparecer branch runs last and the fade
		// starts at alpha 1.
		if(GuiText == true){
			if(Aparecer == true){
				Color color = GetComponent<GUIText>().color;
				color.a = 0;
				GetComponent<GUIText>().color = color;
			}
			if(Desaparecer == true){
				Color color = GetComponent<GUIText>().color;
				color.a = 1;
				GetComponent<GUIText>().color = color;
			}
		}
		
		if(GuiTexture == true){
			if(Aparecer == true){
				Color color = GetComponent<GUITexture>().color;
				color.a = 0;
				GetComponent<GUITexture>().color = color;
			}
			if(Desaparecer == true){
				Color color = GetComponent<GUITexture>().color;
				color.a = 1;
				GetComponent<GUITexture>().color = color;
			}
		}
	}

	public virtual void Update(){
		if(GuiText == true){
			if(Aparecer == true)
				if(GetComponent<GUIText>().color.a < 1){
				Color color = GetComponent<GUIText>().color;
				color.a += Time.deltaTime * velocidad;
				GetComponent<GUIText>().color = color;
			}
			if(Desaparecer == true)
				if(GetComponent<GUIText>().color.a > 0){
				Color color = GetComponent<GUIText>().color;
				color.a -= Time.deltaTime * velocidad;
				GetComponent<GUIText>().color = color;
			}
		}
		
		if(GuiTexture == true){
			if(Aparecer == true)
				if(GetComponent<GUITexture>().color.a < 1){
				Color color = GetComponent<GUITexture>().color;
				color.a += Time.deltaTime * velocidad;
				GetComponent<GUITexture>().color = color;
			}
			if(Desaparecer == true)
				if(GetComponent<GUITexture>().color.a > 0){
				Color color = GetComponent<GUITexture>().color;
				color.a -= Time.deltaTime * velocidad;
				GetComponent<GUITexture>().color = color;
			}
		}
	}
}
