/*
 * Drives a use button. While Usar is set, the button and its label are fully opaque when
 * Control.elegido holds a selection and faded to 0.2 alpha otherwise, and the label is English or
 * Spanish depending on the "Ingles" key. While Menu is set, the description text and the button's
 * visibility follow the "USAR" and "TEXTOUSAR" preferences. While Menu is not set, a touch that
 * starts on the button calls Lanzar.
 */
using UnityEngine;




[System.Serializable]

public class MenuUsar : MonoBehaviour 

{

	public GameObject BotonUsar;

	public GameObject Descripccion;

	public string Texto =		"";

	public bool Usar;

	public GameObject Inv;

	public GameObject Ico;

	public bool Menu;

	public bool Inspeccionar;

	public float counter = 0;

/// <summary>
/// Does nothing unless Usar is set and a selection exists; otherwise it sends "Usar" to the
/// selected object, deletes the "PAUSA" key, sets Inv's local y to 1 and shows Ico.
/// </summary>
void Lanzar ()

{

	if (Usar == true && Control.elegido != null) {

			Control.elegido.SendMessage("Usar");

			PlayerPrefs.DeleteKey("PAUSA");

			Vector3 cerrado = Inv.transform.localPosition;		

			cerrado.y = 1;	

			Inv.transform.localPosition = cerrado;

			Ico.SetActive(true);


		}



}







void Update () 

{

		if (Usar == true ) {

				if(Control.elegido != null){

					Color  colorBoton = GetComponent<GUITexture>().color;

					colorBoton.a = 1;

					GetComponent<GUITexture>().color = colorBoton;

						Color  colorTexto = GetComponentInChildren<GUIText>().color;

						colorTexto.a = 1;

						GetComponentInChildren<GUIText>().color = colorTexto;

						if(PlayerPrefs.HasKey("Ingles"))

						{GetComponentInChildren<GUIText>().text= "USE";

						}

						else 

						{GetComponentInChildren<GUIText>().text= "USAR";}

						


					} else {

					Color  colorBoton = GetComponent<GUITexture>().color;

					colorBoton.a = 0.2f;

					GetComponent<GUITexture>().color = colorBoton;

					Color  colorTexto = GetComponentInChildren<GUIText>().color;

					colorTexto.a = 0.2f;

					GetComponentInChildren<GUIText>().color = colorTexto;

					if(PlayerPrefs.HasKey("Ingles"))

					{GetComponentInChildren<GUIText>().text= "USE";

					}

					else 

					{GetComponentInChildren<GUIText>().text= "USAR";}





					}

				}

		// An empty "USAR" string hides the button and clears the description; any other value
		// shows both.
		if (PlayerPrefs.GetString ("USAR") != "" && Menu == true) {

						Descripccion.GetComponent<GUIText> ().text = "" + PlayerPrefs.GetString ("TEXTOUSAR");

						BotonUsar.SetActive (true);

				

				}	

		if (PlayerPrefs.GetString ("USAR") == "" && Menu == true) {

			Descripccion.GetComponent<GUIText> ().text = "";

			BotonUsar.SetActive (false);

						

			}	

			

		// Touches are read once a frame, and only while the menu is closed. Only the Began phase counts, so a
		// held finger fires once.
		if (Menu == false) {

			if (Input.touchCount > 0) 

			{

				for (var i2 = 0; i2 < Input.touches.Length; i2++) {

					var touch = Input.touches[i2];

						

					if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) {

						Lanzar();

					}

				}

			}

		}





	}

	



}
