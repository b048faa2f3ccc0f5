/*
 * Picks a random four-digit code each time the scene starts and shares it through the static pref
 * field and the Codigo PlayerPrefs key.
 */
using UnityEngine;

[System.Serializable]
public class Codigo : MonoBehaviour {
	private float codigo;
	[System.NonSerialized]
	public static string pref = "";
	
	public virtual void Start(){
		// The integer Random.Range excludes its upper bound, so the code is 1000 to 9998.
		codigo = Random.Range(1000, 9999);
		print(codigo);
		pref = codigo + "";
		PlayerPrefs.SetString("Codigo", pref);
	}
}
