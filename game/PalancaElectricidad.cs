/*
 * A sequence of levers that must be pulled in rising posicion order. Lanzar accepts a pull whose
 * posicion is above the shared numero and records it in the "Palanca" preference; any other pull
 * writes 0 there. On the next FixedUpdate each lever sees that 0, unlocks its collider and swings
 * back. FixedUpdate also shows each lever's light material according to activo, and swaps
 * botonViejo for botonNuevo once all five flags are set.
 */
using UnityEngine;




[System.Serializable]

public class PalancaElectricidad : MonoBehaviour

{

	public bool			activo;

	/// <summary>
	/// numero is shared by all levers and holds the highest lever position pulled so far. Every
	/// Start resets it to 0, and the lever flags to false.
	/// </summary>
	public static int 	numero;

	public int 			posicion;

	public GameObject 	luz;

	public GameObject 	botonViejo;

	public GameObject 	botonNuevo;

	public float duracion;

	public Vector3 rotacionEncendido;

	public Vector3 rotacionApagado;

	private float startTime;

	private Quaternion rotIni;

	private Quaternion rot;

    public int 	num;

	

	public Material  luzEncendida;

	public Material  luzApagada;

	

	public static bool 	palanca1;

	public static bool 	palanca2;

	public static bool 	palanca3;

	public static bool 	palanca4;

	public static bool 	palanca5;



	void Start () {

		activo = false;

		numero = 0;

		palanca1 = palanca2 = palanca3 = palanca4 = palanca5 = false;

		PlayerPrefs.SetInt("Palanca",0);



		rotIni = transform.localRotation;

	}



	void Lanzar () 



	{

		print ("tocado");

		// With numero at 2, pulling position 3 is accepted, while pulling position 1 or 2 writes 0
		// and so resets every lever.
		if (posicion > numero) {

			print ("tocado menor que palanca");

			numero = posicion;

			PlayerPrefs.SetInt("Palanca",posicion);

			startTime 	= Time.time;

			activo = true;

			GetComponent<Collider>().enabled = false;



			} else {

			

				startTime 	= Time.time;

				print ("tocado mayor que palanca");

				PlayerPrefs.SetInt("Palanca",0);

				activo =false;

				GetComponent<Collider>().enabled = true;

			}

	}





	

	void FixedUpdate ()

	{



		if (palanca1 == true &&  palanca2 == true && palanca3 == true && palanca4 == true && palanca5 == true) {

				botonViejo.SetActive(false);

					botonNuevo.SetActive(true);

				}

		num = numero;

		if (activo== false) {

			Material[] materials = luz.GetComponent<Renderer>().materials;

    		// The light swaps the second material slot, so luz must have at least two materials.
    		materials[1] = luzApagada;

			luz.GetComponent<Renderer>().materials = materials;

			

			}

		if (activo== true) {

			Material[] materials = luz.GetComponent<Renderer>().materials;

    		materials[1] = luzEncendida;

			

			luz.GetComponent<Renderer>().materials = materials;}

		if (PlayerPrefs.GetInt("Palanca") != 0 && activo == true) {

			GetComponent<Collider>().enabled = false;



			// Flags are set from num, the shared numero, not from posicion, so the flag for
			// position k is marked only while numero is k; skipping a position leaves its flag
			// unset.
			if(num==1) 

				{palanca1 = true;}

			if(num==2) 

				{palanca2 = true;}

			if(num==3) 

				{palanca3 = true;}

			if(num==4) 

				{palanca4 = true;}

			if(num==5) 

				{palanca5 = true;}

			

			

			rot = Quaternion.Euler (rotacionEncendido);

			// Slerp clamps its fraction, so the lever reaches rotacionEncendido duracion seconds
			// after the pull and stays there.
			transform.localRotation = Quaternion.Slerp(rotIni, rot, (Time.time - startTime) / duracion );

			}

			// A zero "Palanca" is shared across every lever, so one wrong pull resets them all:
			// each lever clears its own flag, numero goes back to 0 and each lever swings back.
			if (PlayerPrefs.GetInt("Palanca") == 0) {

				GetComponent<Collider>().enabled = true;

					if(posicion==1) {

						palanca1 = false;

					}

					if(posicion==2) {

						palanca2 = false;

					}

					if(posicion==3) {

						palanca3 = false;

					}

					if(posicion==4) {

						palanca4 = false;

					}

					if(posicion==5) {

						palanca5 = false;

					} 

						numero = 0;

						activo = false;

			rot = Quaternion.Euler (rotacionApagado);

			transform.localRotation = Quaternion.Slerp(rotIni, rot, (Time.time - startTime) / duracion );

			}

		}



}
