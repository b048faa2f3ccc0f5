/*
 * Deactivates its GameObject in Start: at once when tiempo is zero, otherwise after waiting tiempo
 * seconds.
 */
using UnityEngine;

using System.Collections;



[System.Serializable]

public class ObjetoBakeo : MonoBehaviour

{

	public float tiempo;

	

	
IEnumerator Start ()

{

	if (tiempo != 0 ) {

			yield return new WaitForSeconds (tiempo);

			gameObject.SetActive(false);

		} else {

			gameObject.SetActive(false);

		}

}

}
