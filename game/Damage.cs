/*
 * Counts hits while this collider stays inside triggers tagged "Damage". The counter grows in
 * FixedUpdate only while activo is set, and each time it reaches 1 second OnTriggerStay plays the
 * sangre animation and adds one hit. Five hits, or 0.5 s inside a "Muerte" trigger, disable the
 * Player collider and start Muerte.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]

public class Damage : MonoBehaviour {
	public float counter;
	public int damage;
	public GameObject Player;
	public GameObject Fadeout;
	public GameObject sangre;
	private bool activo;
	
	public virtual void Start () {
		damage = 0;
		counter = 0;
	}

	public virtual void FixedUpdate () {
		if(activo == true)
			{
			counter += Time.deltaTime;
			}
		if(damage >= 5){
			// Resetting damage first stops this branch from starting Muerte again on the next
			// step.
			damage = 0;
			Player.GetComponent<Collider>().enabled = false;
			StartCoroutine(Muerte());
		}
		
	}

	void OnTriggerStay (Collider col){
		if(col.tag == "Damage"){
			activo = true;
			if(counter >= 1){
				counter = 0;
				sangre.GetComponent<Animation>().Play();
				damage = damage + 1;
			}
		}else{
			// Any other trigger clears activo, but the counter keeps its value.
			activo = false;
		}
		
		if(col.tag == "Muerte")
		{
			// This adds to the same counter that FixedUpdate grows, so both feed the 0.5 s check.
			counter = counter + Time.deltaTime;
			if(counter >= 0.5f)
			{
				damage = 0;
				Player.GetComponent<Collider>().enabled = false;
				StartCoroutine(Muerte());
			}
		}
	}

	/// <summary>
	/// Fades out, sets Anuncio to 1, and 4 seconds later loads the scene named "Menu".
	/// </summary>
	public IEnumerator  Muerte (){
		Fadeout.GetComponent<Animation>().Play("Fade");
		PlayerPrefs.SetInt("Anuncio",1);
		yield return new WaitForSeconds(4);
		Application.LoadLevel("Menu");
	}
}
