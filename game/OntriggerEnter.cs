/*
 * Runs a configurable set of reactions when a collider tagged "Player" enters the trigger: loading
 * a level, showing bilingual text, activating or deactivating objects, toggling colliders, playing
 * an animation, scheduling destruction, a delayed activation and moving the player on chosen axes.
 * Moving or rotating target is started here and carried out in Update, which interpolates over
 * duration and afterwards can destroy this object or this component. Start looks up the sound
 * object by name.
 */
using UnityEngine;

using System.Collections;





[System.Serializable]



public class OntriggerEnter : MonoBehaviour

{

	public string nivel = "";

	public bool teletransporte;

	public float x;

	public float y;

	public float z;

	public string animacion = "";

	/// <summary>
	/// Seconds of movement or rotation so far; Update adds to it only while one of them runs, and
	/// compares it with duration.
	/// </summary>
	private float counter;

	public float tiempoDestruir = 0;

	public GameObject target;

	public bool activarColider;

	

	public bool colider = true;

	

	public bool texto = false;

	public string textEsp1 = "";

	

	public string textEsp2 = "";

	public string textEsp3 = "";



	

	public string textIngles1 = "";

	

	public string textIngles2 = "";

	public string textIngles3 = "";



	

	public float tiempoActivar;

	public GameObject ActivarConTiempo;

	

	public GameObject Activar1;

	public GameObject Activar2;

	public GameObject Activar3;



	

	public GameObject Desactivar1;

	public GameObject Desactivar2;

	public GameObject Desactivar3;

	public GameObject Desactivar4;

	public GameObject Desactivar5;

	public GameObject Desactivar6;

	public GameObject Desactivar7;

	

	public bool scritp;

	public bool destruir;

	

	public bool mover;

	public float duration = 1.0f;

	public AudioClip sonidoMover;

	public Vector3 posicionFinal;

	public bool rotar;

	public Vector3 rotacionFinal;

	

	private bool moviendo = false;



	private bool rotando = false;

	private float startTime;

	private Vector3 posicionInicio;

	private Quaternion rotacionInicio;

	private GameObject Sonido;



	private GameObject ObjSonar;



	void Start () 

	{

		ObjSonar = GameObject.Find ("SONIDO");

		counter = 0 ;

		moviendo 		= false;



	}

	/// <summary>
	/// This is a coroutine, so the optional tiempoActivar wait can pause the remaining steps,
	/// including the teleport, without blocking the game.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col)

	{

		if (col.tag == "Player") {

			print(gameObject);

			if (nivel != "") 

				{Application.LoadLevel (nivel);}

			

			

			if (texto == true) {

						Texto.counter = 0;

			if (PlayerPrefs.HasKey ("Ingles") ) {

				if (textIngles1 != "") {

						Texto.text = textIngles1;



						}

				// Each later non-empty line rebuilds the text from all the earlier lines, so with
				// lines "A", "" and "C" the text becomes "A" and then "A\n\nC".
				if (textIngles2 != "") {

						Texto.text = textIngles1 + "\n" + textIngles2;

						}

				if (textIngles3 != "") {

					Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3;

						}





				}

			if (!PlayerPrefs.HasKey ("Ingles") ) {

					if (textEsp1 != "") {

							Texto.text = textEsp1;



						}

					if (textEsp2 != "") {

							Texto.text = textEsp1 + "\n" + textEsp2;

						}

					if (textEsp3 != "") {

							Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3;

						}









						}

					}

			if (Activar1 != null) {

				Activar1.SetActive(true);

				}



				

			if (Activar2 != null) {

				Activar2.SetActive(true);

				}



				

			if (Activar3 != null) {

				Activar3.SetActive(true);

				}



				

			if (Desactivar1 != null) {

				Desactivar1.SetActive(false);

				}



					

			if (Desactivar2 != null) {

				Desactivar2.SetActive(false);

				}



				

			if (Desactivar3 != null) {

				Desactivar3.SetActive(false);

				}



			

			if (Desactivar4 != null) {

				Desactivar4.SetActive(false);

				}



			

			if (Desactivar5 != null) {

				Desactivar5.SetActive(false);

				}



			

			if (Desactivar6 != null) {

				Desactivar6.SetActive(false);

				}



			

			if (Desactivar7 != null) {

				Desactivar7.SetActive(false);

				}



				

			if (activarColider == true) {

				if (target != null) {

							

						target.GetComponent<Collider>().enabled = true;

					} else {

						GetComponent<Collider>().enabled = true;

						}

				}

							

			// destruir and colider both disable this object's own collider so the trigger stops
			// firing; destruir also leads to Destroy in Update.
			if (destruir == true) { 

				GetComponent<Collider>().enabled = false;

				

				}



			if (colider == true) { 

				GetComponent<Collider>().enabled = false;

				

				}



			// Rotation and movement start only when Start found the "SONIDO" object; the start
			// pose comes from target, which Update also needs.
			if (rotar == true && ObjSonar != null) {

				

				ObjSonar.GetComponent<AudioSource>().PlayOneShot(sonidoMover);

				startTime 	= Time.time;

				if (target != null){

					posicionInicio 	= target.transform.localPosition;

					rotacionInicio	= target.transform.localRotation;

					}

				rotando= true;

				}

			if (mover == true && ObjSonar != null) {



					

				ObjSonar.GetComponent<AudioSource>().PlayOneShot(sonidoMover);





				startTime 	= Time.time;

				if (target != null){

					posicionInicio 	= target.transform.localPosition;

					rotacionInicio	= target.transform.localRotation;

					}

				moviendo= true;

				}

						

			// animacion and tiempoDestruir both act on target, so they need it assigned.
			if (animacion != "") {

					

				target.GetComponent<Animation>().Play (animacion);

					}



			if (tiempoDestruir != 0) {



			Destroy(target.gameObject, tiempoDestruir);



			}

			if (tiempoActivar != 0){

			

				

				yield return new WaitForSeconds(tiempoActivar);

				ActivarConTiempo.SetActive(true);

				}

						

			// A zero coordinate means the axis is kept, so this cannot move the player to exactly
			// 0 on an axis.
			if (teletransporte == true) {

							if (x != 0)

							col.transform.localPosition = new Vector3 (x, col.transform.localPosition.y, col.transform.localPosition.z);

				if (y !=  0)

					col.transform.localPosition = new Vector3 (col.transform.localPosition.x, y, col.transform.localPosition.z);

				if (z != 0)

					col.transform.localPosition = new Vector3 (col.transform.localPosition.x, col.transform.localPosition.y, z);

						}

			}

	}

	

	void Update () {

		// counter passes a positive duration only after movement or rotation has run that long; if
		// neither has started, it stays 0 and nothing is destroyed.
		if (counter > duration) {

					

					if (destruir == true)

						Destroy (gameObject);

					

					if (scritp == true) 

						Destroy (this);			

			}

		Quaternion  res = Quaternion.Euler (rotacionFinal);

		



			if (moviendo ==true ||rotando == true) {

				counter = counter +  Time.deltaTime;

				}

				if (moviendo ==true) {

					// Lerp clamps the fraction, so with duration 2 the target is halfway one
					// second after the trigger and stays at posicionFinal from then on, being set
					// there every frame.
					target.transform.localPosition = Vector3.Lerp(posicionInicio, posicionFinal, (Time.time - startTime) / duration );

				

					

				}

				if (rotando ==true) {

					target.transform.localRotation = Quaternion.Slerp(rotacionInicio, res, (Time.time - startTime) / duration );

					

				}

		



	}

}
