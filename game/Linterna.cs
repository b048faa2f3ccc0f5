/*
 * When any collider enters the trigger, resets Texto.counter and shows the English text if the
 * "Ingles" key exists, else the Spanish one, skipping empty texts.
 */
using UnityEngine; 






[System.Serializable]

public class Linterna : MonoBehaviour 

{

	public string textoLuzIngles = "";

	public string textoLuzSpain = "";



	public void OnTriggerEnter (Collider col)

	{

				Texto.counter = 0;

				if (PlayerPrefs.HasKey ("Ingles") && textoLuzIngles != "") {

						Texto.text = textoLuzIngles;



				}

				if (!PlayerPrefs.HasKey ("Ingles") && textoLuzSpain != "") {

						Texto.text = textoLuzSpain;



				}


	}



}
