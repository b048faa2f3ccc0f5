using UnityEngine;






[System.Serializable]

			public class NuevoJuego : MonoBehaviour

			{

				

				public Camera cam;					// cam is Camera 



				
void Start (){

	cam = GetComponent<Camera>();				// Getting the Camera Component

}



void Update ()

{

    Ray ray = cam.ScreenPointToRay(Input.mousePosition);	// Creating a Ray where your mouse/finger position is

    RaycastHit hit;		// Variable to store whatever the Ray hits

	// All three must hold: the ray hits something, Fire1 went down this frame, and the hit object
	// is tagged "Boton".
	if (Physics.Raycast(ray.origin, ray.direction, out hit)		// Firing the ray recast

		&& Input.GetButtonDown("Fire1") 				// Check to see if fire button is pressed

		&& hit.transform.gameObject.tag == "Boton"			// We check to see if we are touching the Tag "Boton"

		)

	{		

			// Every script on the hit object with a Boton method receives the call.
			hit.transform.gameObject.SendMessage("Boton");

	}



}


}
