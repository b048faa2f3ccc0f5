/*
 * Turns its own collider into a trigger. When a collider tagged "Player" enters, it can write text
 * to Texto and reset Texto.counter, then it activates each object in Activar, deactivates each
 * object in Desactivar, and, when destruir is set, disables its own collider so it fires only
 * once. The English lines are used when the "Ingles" key exists; otherwise the Spanish lines are
 * used.
 */
using UnityEngine;
using System;

[Serializable]
public class DelimitadorZona : MonoBehaviour {
	public bool texto = false;
	public string textEsp1 = string.Empty;
	public string textEsp2 = string.Empty;
	public string textEsp3 = string.Empty;
	public string textIngles1 = string.Empty;
	public string textIngles2 = string.Empty;
	public string textIngles3 = string.Empty;
	
	public GameObject[] Activar;
	
	public GameObject[] Desactivar;
	
	public bool destruir;

	public virtual void  Start (){
		gameObject.GetComponent<Collider>().isTrigger = true;
	}

	public virtual void OnTriggerEnter ( Collider  col  ){
				if  (col.tag == "Player")
				{
					if (texto == true){
						Texto.counter = 0;
						if (PlayerPrefs.HasKey("Ingles"))
						{
							if (textIngles1 != string.Empty){Texto.text = textIngles1;}
							if (textIngles2 != string.Empty){Texto.text = textIngles1 + "\n" + textIngles2;}
							if (textIngles3 != string.Empty){Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3;}
						}

						if (!PlayerPrefs.HasKey("Ingles")){
							if (textEsp1 != string.Empty){Texto.text = textEsp1;}
							if (textEsp2 != string.Empty){Texto.text = textEsp1 + "\n" + textEsp2;}
							if (textEsp3 != string.Empty){Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3;}
						}
					}
					
					// Null entries are skipped. Activar runs before Desactivar, so an object
					// listed in both ends up inactive.
					for (var i = 0; i < Activar.Length; i++) {
					    if (Activar[i] != null) {
					        Activar[i].SetActive(true);
					    }
					}
					
					for (var u = 0; u < Desactivar.Length; u++) {
					    if (Desactivar[u] != null) {
					        Desactivar[u].SetActive(false);
					    }
					}
					
					if (destruir == true){
						GetComponent<Collider>().enabled = false;
					}
				}
	}
}
