/*
 * One-shot zone trigger. The first collider tagged "Player" to enter enables pared's collider and
 * turns up to three objects on and three off.
 */
using UnityEngine;

[System.Serializable]
public class PuertasZona2 : MonoBehaviour {
	public GameObject pared;
	public GameObject activar1;
	public GameObject activar2;
	public GameObject activar3;
	public GameObject desactivar1;
	public GameObject desactivar2;
	public GameObject desactivar3;
	public virtual void OnTriggerEnter(Collider col) 
	{
		if(col.tag == "Player")
		
		{
			if(pared != null) pared.GetComponent<Collider>().enabled = true;
			if(activar1 != null) activar1.SetActive(true);
			if(activar2 != null) activar2.SetActive(true);
			if(activar3 != null) activar3.SetActive(true);
			if(desactivar1 != null) desactivar1.SetActive(false);
			if(desactivar2 != null) desactivar2.SetActive(false);
			if(desactivar3 != null) desactivar3.SetActive(false);
			// Destroying the whole object removes the trigger, so it cannot fire twice.
			Destroy(gameObject);
		}
	
	}
}
