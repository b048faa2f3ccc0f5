/*
 * When sonido is set, plays it once on the AudioSource of the object named "SONIDO". After tiempo
 * seconds it deactivates Destruir without destroying it.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]

public class DestruirTiempo : MonoBehaviour {
	public float tiempo;
	public AudioClip sonido;
	private GameObject Obj;
	public GameObject Destruir;
	
	public IEnumerator  Start (){
		
		if (sonido != null){
		Obj = GameObject.Find("SONIDO");
		Obj.GetComponent<AudioSource>().PlayOneShot(sonido);
		}

		yield return new WaitForSeconds(tiempo);
		Destruir.SetActive(false);
	}
}
