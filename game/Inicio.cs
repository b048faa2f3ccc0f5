using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the startup sequence once per scene load. It either wipes progress and plays the loading
/// screen and intro, or restores the saved position, then puts previously picked-up items back into
/// the inventory.
/// </summary>
[System.Serializable]
public class Inicio : MonoBehaviour {

	public bool Reinicio;
	// oject dejugador
	public GameObject Jugador;
	Vector3 posicion;
	// objeto main (“CUARTO A OSCURAS”)
	public GameObject main;
	public GameObject Player;
	// Objeto reloj 
	public GameObject Reloj;
	//Camara
	public GameObject Camara;
	//Loading
	public GameObject Loading;
	//Silla
	public GameObject silla;
	//Reinicios de cronometro
	public int nivel=0;
	//contador 
	public int i=0;
	//objeto a instanciar 
	public GameObject Objeto;
	//X del sensor para mover mouse
	public float x = 0f;
	//Y del sensor para mover mouse
	public float y = 0f;
	//Variable que nos indica el modo de movimiento
	public string mov = "";
	// Distintas zonas donde colocaremos objetos en la escena a modo de reinicio
	//posición Vector3
	public Vector3 zona1;
	//Posición Vector3
	public Vector3 zona2;
	//Posición Vector3
	public Vector3 zona3;

	//Posición para hacer aparecer los objetos ocultos
	public Vector3 zona4;
	public Vector3 zona5;
	public Vector3 zona6;

	//Reinicio activados buscados 

	public GameObject Activar1;
	public GameObject Activar2;
	public GameObject Activar3;
	public GameObject Activar4;
	//Reinicio desactivados buscados 
	public GameObject Desactivar1;
	public GameObject Desactivar2;
	public GameObject Desactivar3;
	public GameObject Desactivar4;

	//Variables auxiliares para comprobar Reinicios
	private bool z1;
	private bool z2;
	private bool z3;
	private bool z4;
	private bool z5;
	private bool z6;
	private bool cap1;
	private bool cap2;
	private bool cap3;
	private bool cap4;

	// Use this for initialization
	public virtual IEnumerator Start () {
		
		// Only the presence of "Reset" is checked below, not its value, so setting it to 0 still
		// sends this start down the reset branch.
		if(Reinicio == true)
		{
			print("reinicio");
			PlayerPrefs.SetInt("zona", 0);
			PlayerPrefs.SetInt("Reset", 0);

		}

		// On a first launch "Nuevo" is missing, so "Reset" is created here and the full reset and
		// intro path runs.
		if(!PlayerPrefs.HasKey("Nuevo"))//NUEVO DE TAGS
		{
			PlayerPrefs.SetInt("Reset",1);
			PlayerPrefs.SetInt("Nuevo",1);
		}

		// Sound stays muted until one of the two branches below sets it back to 1, so the loading
		// screen is silent.
		AudioListener.volume =0;
		// "Anuncio" is cleared on every start, whichever branch runs afterwards.
		PlayerPrefs.DeleteKey("Anuncio");
		//Comprobamos si ha jugado anteriormente
		if(!PlayerPrefs.HasKey("SensX"))
		{
			PlayerPrefs.SetFloat("SensX",4f);
			PlayerPrefs.SetFloat("PosXSense", 0.41f);
			PlayerPrefs.SetFloat("SensY",4f);
			PlayerPrefs.SetFloat("PosYSense", 0.41f);
		}
		//Pasamos a las variables de este script las guardadas en Player Prefs.
		x = PlayerPrefs.GetFloat("SensX");
		y = PlayerPrefs.GetFloat("SensY");
		mov = PlayerPrefs.GetString("Mover");
		// GetString returns an empty string for a missing key, so an unset movement mode becomes
		// "Clasico".
		if(mov == string.Empty)
			mov ="Clasico";

		//Comprobamos si es reset

		if(PlayerPrefs.HasKey("Reset"))
		{	
			//Comprobar si han pasado algún capítulo
			if(PlayerPrefs.HasKey("Cap1"))
				cap1 = true;
			if(PlayerPrefs.HasKey("Cap2"))
				cap2 = true;
			if(PlayerPrefs.HasKey("Cap3"))
				cap3 = true;
			if(PlayerPrefs.HasKey("Cap4"))
				cap4 = true;

			Debug.Log("tiene reset");
			//Ponemos el volumen al máximo
			AudioListener.volume =1;
			//Guardamos las muertes para el reloj
			int muerte = PlayerPrefs.GetInt("Muerte");
			//Guardamos la posición de las barras de sensibilidad
			float posXSense = PlayerPrefs.GetFloat("PosXSense");
			float posYSense = PlayerPrefs.GetFloat("PosYSense");
			//En caso de tener Reset eliminamos todas las Player Prefs y ponemos los valores predeterminado
			PlayerPrefs.DeleteAll();
			//Indicamos al iniciar juego que es nueva partida
			PlayerPrefs.SetInt("Nuevo", 1);
			//Guardamos el modo de mover mouse
			PlayerPrefs.SetString("Mover",mov);
			//Ponemos de nuevo el reset
			PlayerPrefs.SetInt("Reset",1);
			//Guardamos el valor de la sensibilidad
			PlayerPrefs.SetFloat("SensX",x);
			PlayerPrefs.SetFloat("SensY",y);
			PlayerPrefs.SetInt("Muerte",muerte);
			PlayerPrefs.SetFloat("PosXSense",posXSense);
			PlayerPrefs.SetFloat("PosYSense",posYSense);
			//Ponemos el menú del juego principal
			main.SetActive(true);
			//Desactivamos el jugador
			Player.SetActive(false);
			//Activamos el Loading
			Loading.SetActive(true);
			//Dejamos guardados los Caps.
			if(cap1 == true)
				PlayerPrefs.SetInt("Cap1",1);
			if(cap2 == true)
				PlayerPrefs.SetInt("Cap2",1);
			if(cap3 == true)
				PlayerPrefs.SetInt("Cap3",1);
			if(cap4 == true)
				PlayerPrefs.SetInt("Cap4",1);

			// The loading screen shows for 4 s and the intro camera for 10 s, so the player
			// becomes active 14 s after start.
			yield return new WaitForSeconds(4);//Esperar 4 segundos

			
			// Loading is destroyed here and also in the branch below. Only one branch can run per
			// start, because this branch always leaves "Reset" set.
			Destroy(Loading.gameObject);//Destruimos la imagen del Loading
			Camara.SetActive(true);//Activamos la camara de la intro

			yield return new WaitForSeconds(10);//Esperamos 10 segundos

			Camara.SetActive(false);//Desactivamos la camara
			Player.SetActive(true);//Actiavamos el jugador
			silla.SetActive(true);//Activar silla

		}

		if(!PlayerPrefs.HasKey("Reset"))//Es usado por si el jugador acaba de abrir juego y sale un cuadro de inicio o no.
		{
				//Este caso no es reset ni nueva partida
				main.SetActive(false);
				Loading.SetActive(true);//Ponemos el Loading activo
				Player.SetActive(true);//Ponemos el jugador activo
				// GetFloat returns 0 for a missing key, so a position that was never saved puts
				// the player at the origin.
				posicion = new Vector3(PlayerPrefs.GetFloat("posX"),PlayerPrefs.GetFloat("posY"),PlayerPrefs.GetFloat("posZ"));//La posición sacamos la posición de la última que haya guardao
				//En caso de tener posición en Y por debajo de -10 se cambia a una posición inicial
				if(PlayerPrefs.GetFloat("posY") < -10)
				{
					Debug.Log("Es mayor");
					PlayerPrefs.SetFloat("posX",2);
					PlayerPrefs.SetFloat("posY",2);
					PlayerPrefs.SetFloat("posZ",24);
					posicion = new Vector3(PlayerPrefs.GetFloat("posX"),PlayerPrefs.GetFloat("posY"),PlayerPrefs.GetFloat("posZ"));
							
				}
				Jugador.transform.position = posicion;//Cambiamos la poisición del jugador
				// The player is already placed but is hidden behind Loading for 4 s before the
				// clock and sound turn on.
				yield return new WaitForSeconds(4);//Espetamos 4 segundos

			Reloj.SetActive(true);
			AudioListener.volume =1;
			Destroy(Loading.gameObject);		
		}

		// The key is the item name with "Recogido" appended, e.g. "Botella AguaRecogido". Every
		// block below follows the same pattern with its own name.
		if(PlayerPrefs.HasKey("Botella Agua" + "Recogido"))//Comprobamos si tiene "Botella Agua" y lo activa
		{
		
			// X = 1000 moves the new instance away from the playable area, so only its inventory
			// entry matters.
			// The prefab must exist under Resources/Objetos with this exact name. Load returns
			// null otherwise, and Instantiate then throws, stopping the remaining restores.
			Objeto = Instantiate(Resources.Load("Objetos/Botella Agua", typeof(GameObject))) as GameObject;
			// The name is set explicitly because Unity appends "(Clone)" to instantiated objects.
			Objeto.name = "Botella Agua";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			// Inventario takes one object at a time through these static fields, and each block
			// overwrites them. The 0.1 s wait spaces the hand-offs so they do not all happen in
			// one frame.
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Cable" + "Recogido"))//Comprobamos si tiene "Cable" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Cable", typeof(GameObject))) as GameObject;
			Objeto.name = "Cable";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Gancho" + "Recogido"))//Comprobamos si tiene "Gancho" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Gancho", typeof(GameObject))) as GameObject;
			Objeto.name = "Gancho";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Interruptor" + "Recogido"))//Comprobamos si tiene "Interruptor" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Interruptor", typeof(GameObject))) as GameObject;
			Objeto.name = "Interruptor";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Libro" + "Recogido"))//Comprobamos si tiene "Libro" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Libro", typeof(GameObject))) as GameObject;
			Objeto.name = "Libro";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Linterna" + "Recogido"))//Comprobamos si tiene "Linterna" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Linterna", typeof(GameObject))) as GameObject;
			Objeto.name = "Linterna";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Llave Ascensor" + "Recogido"))//Comprobamos si tiene "Llave Ascensor" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Llave Ascensor", typeof(GameObject))) as GameObject;
			Objeto.name = "Llave Ascensor";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Llave" + "Recogido"))//Comprobamos si tiene "Llave" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Llave", typeof(GameObject))) as GameObject;
			Objeto.name = "Llave";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Llave Secreta" + "Recogido"))//Comprobamos si tiene "Llave Secreta" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Llave Secreta", typeof(GameObject))) as GameObject;
			Objeto.name = "Llave Secreta";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Llave Inglesa" + "Recogido"))//Comprobamos si tiene "Llave Inglesa" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Llave Inglesa",typeof(GameObject))) as GameObject;
			Objeto.name = "Llave Inglesa";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Llave Reja" + "Recogido"))//Comprobamos si tiene "Llave Reja" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Llave Reja", typeof(GameObject))) as GameObject;
			Objeto.name = "Llave Reja";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Martillo" + "Recogido"))//Comprobamos si tiene "Martillo" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Martillo", typeof(GameObject))) as GameObject;
			Objeto.name = "Martillo";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Medio Sandwich" + "Recogido"))//Comprobamos si tiene "Medio Sandwich" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Medio Sandwich", typeof(GameObject))) as GameObject;
			Objeto.name = "Medio Sandwich";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Palanca" + "Recogido"))//Comprobamos si tiene "Palanca" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Palanca",typeof(GameObject))) as GameObject;
			Objeto.name = "Palanca";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Rubi" + "Recogido"))//Comprobamos si tiene "Rubi" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Rubi",typeof(GameObject))) as GameObject;
			Objeto.name = "Rubi";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Tile" + "Recogido"))//Comprobamos si tiene "Tile" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Tile", typeof(GameObject))) as GameObject;
			Objeto.name = "Tile";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		
		if(PlayerPrefs.HasKey("Trozo Cuadro" + "Recogido"))//Comprobamos si tiene "Trozo Cuadro" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Trozo Cuadro", typeof(GameObject))) as GameObject;
			Objeto.name = "Trozo Cuadro";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		if(PlayerPrefs.HasKey("Destornillador" + "Recogido"))//Comprobamos si tiene "Destornillador" y lo activa
		{
		
			Objeto = Instantiate(Resources.Load("Objetos/Destornillador",typeof(GameObject))) as GameObject;
			Objeto.name = "Destornillador";
			Vector3 position = Objeto.transform.position;
			position.x = 1000;
			Objeto.transform.position = position;
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
			yield return new WaitForSeconds(0.1f);
		
		}
		yield return null;
		
	}
}
