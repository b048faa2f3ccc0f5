/*
 * Runs a door or trigger whose effects fire when something calls Lanzar. Lanzar can switch off its
 * collider and tag, move an object into place, turn up to three objects on and three off, and play
 * a clip through the object named "SONIDO". If rotar is set, it also starts a timed turn of Target
 * that FixedUpdate carries out. A rotating launch writes name+"Activo" to PlayerPrefs. Start reads
 * that key and replays the launch without sound through AutoInicio.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Puertas : MonoBehaviour {
	public  bool Error;
	public GameObject ObjetoPos;
	public Vector3 posicionObj;
	public GameObject Activar1;
	public GameObject Activar2;
	public GameObject Activar3;
	public GameObject Desactivar1;
	public GameObject Desactivar2;
	public GameObject Desactivar3;
	public bool Colider;
	public bool sonar;
	public AudioClip sonido;
	GameObject son;
	
	public GameObject Target; 
	public float duracion;
	public bool rotar;
	public Vector3 rotacion;
	Quaternion rot = new Quaternion();
	
	private float startTime;
	private float counter;
	private bool activo;
	private Quaternion rotIni;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		gameObject.tag = "Accion";
		// The saved state is restored two seconds after Start begins, not on the first frame.
		yield return new WaitForSeconds (2);
		// Only the rotar branch writes the "Activo" key, so doors that don't rotate never
		// auto-start, and any "Reset" key stops every restore.
		if ((PlayerPrefs.HasKey (gameObject.name + "Activo"))&&(!PlayerPrefs.HasKey ("Reset"))) 
		{
			print (gameObject.name + "  autoinicio");
			AutoInicio ();
		}
	}
	public virtual void Lanzar () {
		if (Colider == true) 
		{
			gameObject.tag = "Untagged";
			gameObject.GetComponent<Collider>().enabled = false;
		}
		// Clearing activo first halts a rotation already in progress until the rotar branch below
		// starts it again.
		activo = false;
		if ((Error == true) && (ObjetoPos != null)) 
		{
			ObjetoPos.SetActive(true);
			ObjetoPos.transform.position = posicionObj;
		}
		if (Activar1 != null) Activar1.SetActive (true);
		if (Activar2 != null) Activar2.SetActive (true);
		if (Activar3 != null) Activar3.SetActive (true);
		if (Desactivar1 != null) Desactivar1.SetActive (false);
		if (Desactivar2 != null) Desactivar2.SetActive (false);
		if (Desactivar3 != null) Desactivar3.SetActive (false);
		
		if (sonar == true) 
		{
			son = GameObject.Find ("SONIDO");
			son.GetComponent<AudioSource>().PlayOneShot(sonido);
		}
		
		if (rotar == true)  
		{
			PlayerPrefs.SetInt (gameObject.name + "Activo", 1);
			if(Target == null) Target = transform.gameObject;
			// The turn starts from the current local rotation, so launching again partway through
			// continues from the partial angle.
			rotIni = Target.transform.localRotation;			
			
			startTime = Time.time;
			activo = true;
		}
	}
	
	/// <summary>
	/// Same effects as Lanzar except the sound, so a restored door still turns over duracion rather
	/// than jumping straight to the end pose.
	/// </summary>
	public virtual void AutoInicio () {
		if (Colider == true) 
		{
			gameObject.tag = "Untagged";
			gameObject.GetComponent<Collider>().enabled = false;
		}
		if ((Error == true) && (ObjetoPos != null)) 
		{
			ObjetoPos.SetActive(true);
			ObjetoPos.transform.position = posicionObj;
		}
		activo = false;
		if (Activar1 != null) Activar1.SetActive (true);
		if (Activar2 != null) Activar2.SetActive (true);
		if (Activar3 != null) Activar3.SetActive (true);
		if (Desactivar1 != null) Desactivar1.SetActive (false);
		if (Desactivar2 != null) Desactivar2.SetActive (false);
		if (Desactivar3 != null) Desactivar3.SetActive (false);
		
		
		if (rotar == true)  
		{
			PlayerPrefs.SetInt (gameObject.name + "Activo", 1);
			if(Target == null) Target = transform.gameObject;
			rotIni = Target.transform.localRotation;			
			
			startTime = Time.time;
			activo = true;
		}
	}
	public virtual void FixedUpdate () {
	
	
		if (activo == true)  
		{
			counter += Time.deltaTime;
			if (rotar == true)  
			{
			       
			       rot = Quaternion.Euler (rotacion);
				   // t is elapsed seconds divided by duracion, and Slerp clamps it to 0..1. With
				   // duracion 2, the door is halfway after 1 s and holds the end pose from 2 s on
				   // while activo stays true.
				   Target.transform.localRotation =  Quaternion.Slerp (rotIni, rot, (Time.time - startTime) / duracion);
				
			}
		}
	
	

	}
}
