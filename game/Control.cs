/*
 * Each physics step copies the Player position, raised by 1 on y, into x, y and z, and saves those
 * values to the PlayerPrefs keys PPX, PPY and PPZ once every 5 seconds of accumulated time. Each
 * frame, unless the PAUSA key exists, Update casts a ray through the centre of cam and uses the
 * hit object's tag and distance to pick which of puntero or apuntador is shown. It also sets the
 * static elegido and sends messages to the hit object when q, e or Fire1 is pressed. Start clears
 * the Reset and PAUSA keys, empties USAR and TEXTOUSAR, and replaces cam with the Camera on this
 * GameObject.
 */
using UnityEngine;
using System;

[Serializable]
public class Control : MonoBehaviour		
{		
	public bool Jugador = true;
	public GameObject Player;
	public GameObject apuntador; //cruz
	public GameObject puntero;
	public float distanciaObjeto;
	public Camera cam;
	public GameObject objeto; //Objeto mirando
	[System.NonSerialized]
	public static int  Vida;//Vida del Personaje
	[System.NonSerialized]
	public static GameObject elegido; //Objeto mirando
	/// <summary>
	/// Reused by every raycast, so between frames it holds the last hit.
	/// </summary>
	private RaycastHit hit;
	public float x;
	public float y;
	public float z;
	private float counterPos;
	
	public virtual void  Start (){
		PlayerPrefs.DeleteKey("Reset");
		PlayerPrefs.SetString("USAR",string.Empty);
		PlayerPrefs.SetString("TEXTOUSAR",string.Empty);
		PlayerPrefs.DeleteKey("PAUSA");
		cam = GetComponent<Camera>();
	}

	public virtual void  FixedUpdate (){
		x = Player.transform.position.x;
		y = Player.transform.position.y + 1;
		z = Player.transform.position.z;
		
		
		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so with a 0.02 s step the save
		// runs every 250 steps.
		counterPos += Time.deltaTime;
		if(counterPos >= 5){
			print("Guardando Posicion");
			PlayerPrefs.SetFloat("PPX",x);
			PlayerPrefs.SetFloat("PPY",y);
			PlayerPrefs.SetFloat("PPZ",z);
			counterPos = 0;
		}
	}

	public virtual void  Update (){
		if (PlayerPrefs.HasKey("PAUSA")){
			puntero.SetActive(false);
			apuntador.SetActive(false);
		}else{
			GUILayer capa = cam.GetComponent<GUILayer>();
			// Only used for Fire1 clicks, and only when the GUI element under the mouse has the
			// same tag as the object the ray hits.
			GUIElement elemento = capa.HitTest(Input.mousePosition);
			// The ray starts at the screen centre; on a 1920x1080 screen that is (960, 540).
			Ray ray = cam.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
			
			// When the ray hits nothing, no branch runs, so elegido and the two markers keep their
			// state from the last hit.
			if (Physics.Raycast(ray, out hit)){
				
				// Set for every hit, whatever its tag or distance.
				objeto = hit.transform.gameObject;
				if(hit.transform.gameObject.tag	== "Boton"){
					// The object counts as near only when the distance is strictly below
					// distanciaObjeto; a distance equal to it counts as far.
					if (!(hit.distance >= distanciaObjeto)){
						elegido = hit.transform.gameObject;
						puntero.SetActive(true); //puntero
						apuntador.SetActive(false); //cruz
						if (Input.GetKeyDown("q")){
							hit.transform.gameObject.SendMessage("Boton");
						}
						if (Input.GetKeyDown("e")){
							hit.transform.gameObject.SendMessage("Boton");
						}
						
						//CLICK
						if (elemento != null && Input.GetButtonDown("Fire1") && elemento.tag == "Boton"){ 
							hit.transform.gameObject.SendMessage("Boton");
						}
					}
				}
				
				if(hit.transform.gameObject.tag	== "Accion"){
					if (!(hit.distance >= distanciaObjeto)){
						elegido = hit.transform.gameObject;
						puntero.SetActive(true); //puntero
						apuntador.SetActive(false); //cruz
						// An object tagged "Accion" without an Accion component (CajaFuerte) does not glow.
						if(hit.transform.GetComponent(typeof(Accion)) is Accion accion && accion.brillar == true){
							hit.transform.gameObject.SendMessage("Mirado");
						}
						if (Input.GetKeyDown("q")){
							// On "Accion" objects, q sends "Hack" and e sends "Lanzar", while on
							// "Boton" objects both keys send "Boton".
							hit.transform.gameObject.SendMessage("Hack");
						}
						if (Input.GetKeyDown("e")){
							hit.transform.gameObject.SendMessage("Lanzar");
						}
						
						//CLICK
						if (elemento != null && Input.GetButtonDown("Fire1") && elemento.tag	== "Accion"){ 
							hit.transform.gameObject.SendMessage("Lanzar");
						}
					}else{
						elegido = null;
						puntero.SetActive(false); //puntero
						apuntador.SetActive(true); //cruz
					}
				}else if(hit.transform.gameObject.tag != "Boton" || hit.distance >= distanciaObjeto){
					// A near "Boton" keeps the pointer that it set above.
					elegido = null;
					puntero.SetActive(false); //puntero
					apuntador.SetActive(true);  //cruz
				}
			}
		}
	}
}
