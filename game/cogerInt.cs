/*
 * Shows the saved X or Y sensitivity as a whole number on this object's GUIText every frame.
 */
using UnityEngine;

[System.Serializable]
public class cogerInt : MonoBehaviour {
	public int numero;
	public bool SensX;
	public bool SensY;

	public virtual void Update(){
		if(SensX == true) GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetFloat("SensX").ToString("f0");
		// If both flags are set, the SensY text is written last and replaces the SensX text.
		if(SensY == true) GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetFloat("SensY").ToString("f0");
	}
}
