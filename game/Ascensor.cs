/*
 * Drives an elevator trigger: a short emissive flash on all of the object's materials while it is
 * being looked at, and a timed ride that closes the doors, plays two sounds and then loads scene
 * 2. Mirado starts or restarts the flash and FixedUpdate keeps it running until 0.1 s have passed
 * since the last Mirado call. Lanzar is a coroutine and has to be started with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ascensor : MonoBehaviour {
	public GameObject bt;
	public AudioClip sonido;
	public AudioClip sonido2;
	public Material[] materials;
	public float counterbrillar;
	public bool brillar = true;
	public bool brillando;
	private Color emisivo ;
	public int z;
	
	public virtual void Start(){
		if(GetComponent<Renderer>() != null)
			materials = GetComponent<Renderer>().materials;
	}
	
	/// <summary>
	/// Resetting the counter keeps the glow alive while Mirado keeps being called; once calls stop,
	/// FixedUpdate ends the glow 0.1 s later.
	/// </summary>
	public virtual void Mirado(){
		brillando = true;
		counterbrillar = 0;
	}
	
	public virtual IEnumerator Lanzar(){
		// The collider is disabled first so the trigger cannot fire a second time while the ride
		// is in progress.
		GetComponent<Collider>().enabled = false;
		bt.GetComponent<Animation>().Play("PuertasCerrar");
		GetComponent<AudioSource>().PlayOneShot(sonido);
		yield return new WaitForSeconds(1.5f);
		GetComponent<AudioSource>().PlayOneShot(sonido2);
		yield return new WaitForSeconds(5);
		Application.LoadLevel(2);
	}
	
	public virtual void FixedUpdate(){
		if(brillando == true && materials.Length >= 1){
			counterbrillar += Time.deltaTime;
			// PingPong keeps the emission between 0 and 0.007, and the 0.02 factor makes it swing
			// slowly.
			float emission = Mathf.PingPong(Time.time * 0.02f, 0.007f);
			emisivo = Color.white * Mathf.LinearToGammaSpace(emission);
			z = 0;
			// The loop's increment part enables the _EMISSION keyword on each material after its
			// color is set, so the color takes effect.
			for (; z < materials.Length;  GetComponent<Renderer>().materials[z].EnableKeyword ("_EMISSION"), z++)
			GetComponent<Renderer>().materials[z].SetColor("_EmissionColor", emisivo);	
			if(counterbrillar >= 0.1f){
				brillando = false;
				// LinearToGammaSpace(0) is 0, so this turns the emission black and ends the flash.
				emisivo = Color.white * Mathf.LinearToGammaSpace(0);
				z = 0;
				for (; z < materials.Length;  GetComponent<Renderer>().materials[z].EnableKeyword ("_EMISSION"), z++)
					GetComponent<Renderer>().materials[z].SetColor("_EmissionColor", emisivo);
			}
		}
	}
}
