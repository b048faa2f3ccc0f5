/*
 * Runs a timed intro as one coroutine. It shows fondo, turns on the camera audio at 2 s, and hides
 * fondo at 6 s. It then plays the camera animation at 6.2 s, shows cartel at 6.6 s, and flickers
 * luz. Menu appears at 12.1 s.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Empezar : MonoBehaviour {
	public GameObject luz;
	public GameObject fondo;
	public GameObject Menu;
	public GameObject Camara;
	public GameObject cartel;

	public IEnumerator Start () {
		luz.SetActive(false);
		fondo.SetActive(true);
		yield return new WaitForSeconds(2);
		Camara.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(4);
		fondo.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		Camara.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.4f);
		cartel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// The flicker runs from 7.1 s to 8.95 s and leaves luz active.
		luz.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		luz.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		luz.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		luz.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		luz.SetActive(true);
		yield return new WaitForSeconds(0.15f);
		luz.SetActive(false);
		yield return new WaitForSeconds(0.4f);
		luz.SetActive(true);
		yield return new WaitForSeconds(0.15f);
		luz.SetActive(false);
		yield return new WaitForSeconds(0.15f);
		luz.SetActive(true);
		yield return new WaitForSeconds(3.15f);
		Menu.SetActive(true);
	}
}
