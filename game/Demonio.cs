/*
 * Sets Reset to 1 at once (Control.Start deletes this key). It then waits a random whole number of
 * seconds from 5 to 14, since the int Random.Range excludes its maximum. After that it plays its
 * animation, shows sangre1 to sangre3 at 0.3 s intervals, and 1.1 s later fades out, shows Anuncio
 * and sets the Anuncio key to 1.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Demonio : MonoBehaviour {
	public GameObject sangre1;
	public GameObject sangre2;
	public GameObject sangre3;
	public GameObject Fadeout;
	public GameObject Anuncio;

	public IEnumerator Start () {

		PlayerPrefs.SetInt("Reset",1); //Se asigna la key para resetear
		yield return new WaitForSeconds(UnityEngine.Random.Range(5,15));
		GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.3f);
		sangre1.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		sangre2.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		sangre3.SetActive(true);
		yield return new WaitForSeconds(1.1f);
		Fadeout.GetComponent<Animation>().Play("Fade");
		Anuncio.SetActive(true);
		PlayerPrefs.SetInt("Anuncio",1);
	}
}
