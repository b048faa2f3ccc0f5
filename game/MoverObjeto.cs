/*
 * Each call to Lanzar toggles the object between held and free. Held turns gravity off, shows
 * IconoCoger and makes Update parent the object to target; free restores gravity and unparents it.
 * Start records the starting pose, and Update restores it whenever the object falls to a y of -10
 * or lower.
 */
using UnityEngine;




[System.Serializable]

public class MoverObjeto : MonoBehaviour {

	public GameObject IconoCoger;

	public GameObject target;

	public bool cogido;

	public bool x;

	public bool y;

	public bool z;

	public Quaternion rotIni;

	public  Vector3 posIni;



	void Start () 

	{

		posIni 			= transform.position;

		rotIni 			= transform.localRotation;

		IconoCoger.SetActive (false);

		// The tag is set to "Accion" at runtime, replacing any tag given in the editor.
		gameObject.tag	= "Accion";



	}



	void Lanzar ()

	{

		if (cogido == false) {

			IconoCoger.SetActive (true);

			GetComponent<Rigidbody>().useGravity = false;

			cogido = true;



		} else {

			IconoCoger.SetActive (false);

			GetComponent<Rigidbody>().useGravity = true;

			cogido = false;

			



			}



	}

	void Update () {

				if (transform.position.y <= -10) {

			transform.position 		=posIni;

			transform.rotation 		=rotIni;

			}

		if (cogido == true)

			transform.parent = target.transform;

		else {

			transform.parent = null;

			// These hold the chosen Euler angles at their starting values.
			if (x == true) {

				Vector3 angulos = transform.eulerAngles;

				angulos.x = rotIni.eulerAngles.x;

				transform.eulerAngles = angulos;

				}

							

			if (y == true) {

			Vector3 angulos = transform.eulerAngles;

			angulos.y = rotIni.eulerAngles.y;

			transform.eulerAngles = angulos;

			}

				

			if (z == true) {

			Vector3 angulos = transform.eulerAngles;

			angulos.z = rotIni.eulerAngles.z;

			transform.eulerAngles = angulos;

			}

			

			}

		



	}

}
