/*
 * When the Player enters, enables the collider on pared. If activar1 is set, it activates activar1
 * and, 2 seconds later, Demonio; because the handler is a coroutine, that wait does not block the
 * frame.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class EntradaHab : MonoBehaviour {
	public GameObject pared;
	public GameObject activar1;
	public GameObject Demonio;

	public IEnumerator  OnTriggerEnter ( Collider  col  ){
		if (col.tag == "Player"){
			pared.GetComponent<Collider>().enabled = true;
			if (activar1 != null){
				activar1.SetActive(true);
				yield return new WaitForSeconds(2);
				Demonio.SetActive(true);
			}
		}
	}
}
