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

void Lanzar ()

{

	// Acts only when a Control.elegido object exists; it receives the "Usar" message and the pause
	// key is cleared.
	if (Usar == true && Control.elegido != null) {

			Control.elegido.SendMessage("Usar");

			PlayerPrefs.DeleteKey("PAUSA");

			int posicion=1;

			Vector3 temp = Inv.transform.localPosition;		

			// Sets the inventory panel's local y to 1.
			temp.y = posicion;	

			Inv.transform.localPosition = temp;

			Ico.SetActive(true);


		}



}







void Update () 

{

		// The button is fully opaque when something is selected and dims to 0.2 alpha when nothing
		// is.
		if (Usar == true ) {

				if(Control.elegido != null){

					int opaco=1;

					Color  temp1 = GetComponent<GUITexture>().color;

					float tempp = temp1.a = opaco;

					GetComponent<GUITexture>().color = temp1;

						int opaco1=1;

						Color  temp3 = GetComponentInChildren<GUIText>().color;

						float tempp1 = temp3.a = opaco1;

						GetComponentInChildren<GUIText>().color = temp3;

						if(PlayerPrefs.HasKey("Ingles"))

						{GetComponentInChildren<GUIText>().text= "USE";

						}

						else 

						{GetComponentInChildren<GUIText>().text= "USAR";}

						


					} else {

					float opaco=0.2f;

					

					Color  temp1 = GetComponent<GUITexture>().color;

					float tempp = temp1.a = opaco;

					GetComponent<GUITexture>().color = temp1;

					float opaco1=0.2f;

					

					Color  temp3 = GetComponentInChildren<GUIText>().color;

					float tempp1 = temp3.a = opaco1;

					GetComponentInChildren<GUIText>().color = temp3;

					if(PlayerPrefs.HasKey("Ingles"))

					{GetComponentInChildren<GUIText>().text= "USE";

					}

					else 

					{GetComponentInChildren<GUIText>().text= "USAR";}





					}

				}

		// While the menu is open, a non-empty "USAR" pref shows the TEXTOUSAR description and the
		// use button; an empty one hides both.
		if (PlayerPrefs.GetString ("USAR") != "" && Menu == true) {

						Descripccion.GetComponent<GUIText> ().text = "" + PlayerPrefs.GetString ("TEXTOUSAR");

						BotonUsar.SetActive (true);

				

				}	

		if (PlayerPrefs.GetString ("USAR") == "" && Menu == true) {

			Descripccion.GetComponent<GUIText> ().text = "" + "";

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
