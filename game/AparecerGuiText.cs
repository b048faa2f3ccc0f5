using UnityEngine;

[System.Serializable]
public class AparecerGuiText : MonoBehaviour {
	public bool Aparecer;
	public bool Desaparecer;
	public float velocidad;
	public bool GuiText = true;
	public bool GuiTexture;

	public virtual void Start(){
		// Start snaps alpha to the opposite end so the fade has a full range to cover.
		if(GuiText == true){
			if(Aparecer == true){
				int _0 = 0;
				Color _1 = GetComponent<GUIText>().color;
				_1.a = _0;
				GetComponent<GUIText>().color = _1;
			}
			if(Desaparecer == true){
				int _2 = 1;
				Color _3 = GetComponent<GUIText>().color;
				_3.a = _2;
				GetComponent<GUIText>().color = _3;
			}
		}
		
		if(GuiTexture == true){
			if(Aparecer == true){
				int _4 = 0;
				Color _5 = GetComponent<GUITexture>().color;
				_5.a = _4;
				GetComponent<GUITexture>().color = _5;
			}
			if(Desaparecer == true){
				int _6 = 1;
				Color _7 = GetComponent<GUITexture>().color;
				_7.a = _6;
				GetComponent<GUITexture>().color = _7;
			}
		}
	}

	public virtual void Update(){
		if(GuiText == true){
			// Alpha is only nudged while still short of the target, so it may overshoot by one
			// frame's step; with velocidad 2 at 60 fps, about 0.033 per frame.
			if(Aparecer == true)
				if(GetComponent<GUIText>().color.a < 1){
				float _8 = GetComponent<GUIText>().color.a
				+ Time.deltaTime * velocidad;
				Color _9 = GetComponent<GUIText>().color;
				_9.a = _8;
				GetComponent<GUIText>().color = _9;
			}
			// If both flags are set the two steps cancel each frame.
			if(Desaparecer == true)
				if(GetComponent<GUIText>().color.a > 0){
				float _10 = GetComponent<GUIText>().color.a
				- Time.deltaTime * velocidad;
				Color _11 = GetComponent<GUIText>().color;
				_11.a = _10;
				GetComponent<GUIText>().color = _11;
			}
		}
		
		if(GuiTexture == true){
			if(Aparecer == true)
				if(GetComponent<GUITexture>().color.a < 1){
				float _12 = GetComponent<GUITexture>().color.a
				+ Time.deltaTime * velocidad;
				Color _13 = GetComponent<GUITexture>().color;
				_13.a = _12;
				GetComponent<GUITexture>().color = _13;
			}
			if(Desaparecer == true)
				if(GetComponent<GUITexture>().color.a > 0){
				float _14 = GetComponent<GUITexture>().color.a
				- Time.deltaTime * velocidad;
				Color _15 = GetComponent<GUITexture>().color;
				_15.a = _14;
				GetComponent<GUITexture>().color = _15;
			}
		}
	}
}
