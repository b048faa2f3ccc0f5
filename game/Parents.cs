/*
 * Parents a "Player" object to Ascensor while it is inside this trigger so it moves along with it,
 * and clears the parent on exit.
 */
using UnityEngine;






[System.Serializable]

public class Parents  : MonoBehaviour  {

	

	public Transform Ascensor;

	public GameObject objeto;

	void OnTriggerEnter (Collider col)

	{

		if (col.tag == "Player") {



			objeto = col.transform.gameObject;

			

			objeto.transform.parent = Ascensor;

			}

	}

	void OnTriggerExit (Collider col2)

	{

		if (col2.tag == "Player") {

			objeto = col2.transform.gameObject;

			

			objeto.transform.parent = null;

			}

	}



	

}
