/*
 * A configurable menu button: the inspector flags and object slots decide what a press does.
 * Update polls touches each frame, hit-tests this object's GUITexture, and on a new touch either
 * adds to the code entry (Caja) or starts Lanzar, which runs every enabled action from top to
 * bottom. Start runs first, dims or lights chapter images by saved progress, and can remove this
 * component. State is shared with other scripts through PlayerPrefs keys such as "PAUSA", "USAR",
 * "Reset" and "zona", and through the static codigo.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Gui : MonoBehaviour
{
	public bool Yes = false;
	public bool No = false;
	public bool NuevoJuego = false;
	public bool Nuevo = false;
	public GameObject textocap;
	public GameObject imagenCapitulo;
	public int capitulo;
	public GameObject sure;
	public GameObject MenuCapitulos;
	public GameObject Cont;
	public bool Continuar = false;
	public GameObject AnimarMenu;
	public GameObject Animar;
	public string animacion = "";
	public GameObject Luz;
	public bool ObjetoMenu = false;
	private string Pref ="";
	public bool usar = false;
	public string TextoIngles = "";
	public string TextoEspanol = "";
	public bool inventario = false;
	public GameObject Inv;
	public GameObject Ico;
	public bool exitInventario = false;
	public bool icono = false;
	public float tiempoNivel = 0;
	public string nivel = "";
	public string borrarConPref = "";
	public GameObject destruir;
	public string QuitarPref = "";
	public string PonerPref = "";
	public int nPref = 0;
	public bool salir = false;
	public bool creditos = false;
	public bool clasico = false;
	public bool Static = false;
	public bool gyro = false;
	public GameObject Activar1;
	public GameObject Activar2;
	public GameObject Activar3;
	public GameObject Desactivar1;
	public GameObject Desactivar2;
	public GameObject Desactivar3;
	public bool cerrarMenu;
	public bool Coger = false;
	public GameObject cogido;
	public Transform cogidoHijo;
	public bool CF = false;
	public string cajapref = "";
	/// <summary>
	/// Static, so every Gui instance adds to and clears the same entered-code string.
	/// </summary>
	[NonSerialized]
	public static string codigo = "";
	private bool nuevoempiece = false;
	
	/// <summary>
	/// Sets red, green and blue to one value and keeps alpha: 0 blacks the image out and 1 restores
	/// a white tint.
	/// </summary>
	private void PintarImagen(float valor)
	{
		Color color = imagenCapitulo.GetComponent<Renderer>().material.color;
		color.r = valor;
		color.g = valor;
		color.b = valor;
		imagenCapitulo.GetComponent<Renderer>().material.color = color;
	}
	
	public IEnumerator Start()
	{
		// The first run saves "NuevoEmpiece". Later runs find the key and set nuevoempiece, which
		// Lanzar uses to block Continuar.
		if(NuevoJuego==true)
		{
			if(!PlayerPrefs.HasKey("NuevoEmpiece"))
			{
				PlayerPrefs.SetInt("NuevoEmpiece",1);
			}
			else
			{
				nuevoempiece =true;
			}
		}
		// The object name identifies this button in the "USAR" selection.
		Pref = gameObject.name;
		if(Nuevo==true)
		{
			if(!PlayerPrefs.HasKey("zona"))
			{
				// With no saved "zona", only chapter 1 stays visible. Destroy(this) takes effect
				// at the end of the frame, so the checks below still run once.
				if(capitulo!=1)
				{
					print("ejecutado");
					PintarImagen(0);
					textocap.SetActive(false);
					Destroy(this);
				}
				if(capitulo==1)
				{
					// The image flickers for 1.5 seconds in total
					// (0.1+0.05+0.2+0.1+0.15+0.3+0.1+0.5) and ends lit.
					print("ejecutado");
					PintarImagen(1);
					yield return new WaitForSeconds(0.1f);
					PintarImagen(0);
					yield return new WaitForSeconds(0.05f);
					PintarImagen(1);
					yield return new WaitForSeconds(0.2f);
					PintarImagen(0);
					yield return new WaitForSeconds(0.1f);
					PintarImagen(1);
					yield return new WaitForSeconds(0.15f);
					PintarImagen(0);
					yield return new WaitForSeconds(0.3f);
					PintarImagen(1);
					yield return new WaitForSeconds(0.1f);
					PintarImagen(0);
					yield return new WaitForSeconds(0.5f);
					PintarImagen(1);
				}
			}
			// The else pairs with the inner if. For example, with zona 2, chapter 3 is darkened
			// and removed, while chapter 2 is lit.
			if(PlayerPrefs.HasKey("zona"))
			if(PlayerPrefs.GetInt("zona")<capitulo)
			{
				PintarImagen(0);
				textocap.SetActive(false);
				print("ejecutado");
				Destroy(this);
			}
			else
			{
				print("ejecutado");
				PintarImagen(1);
			}
		}
	}
	
	/// <summary>
	/// Once the accumulated code reaches 4 characters it is compared with Codigo.pref. Below 4 the
	/// else does not run, so button names such as "1","2","3" just keep accumulating.
	/// </summary>
	public void Caja()
	{
		codigo = PlayerPrefs.GetString("codigo") + gameObject.name;
		PlayerPrefs.SetString("codigo", codigo);
		print(codigo + "   " + PlayerPrefs.GetString("codigo"));
		cajapref = Codigo.pref;
		if(codigo.Length >= 4) if(PlayerPrefs.GetString("codigo")==cajapref)
		{
			print("activado");
			StartCoroutine(Lanzar());
		}else
		{
			print("no");
			PlayerPrefs.SetString("codigo","");
			codigo = "";
		}
	}
	/// <summary>
	/// Waits inside one branch delay every later action. For example, Yes holds everything below it
	/// for 4 seconds.
	/// </summary>
	public IEnumerator Lanzar()
	{
		if(Yes==true)
		{
			// GUITexture positions use viewport space, so x = 100 moves the button off-screen.
			gameObject.transform.parent = null;
			Vector3 posicion = transform.position;
			posicion.x = 100;
			transform.position = posicion;
			sure.SetActive(false);
			print("animado");
			AnimarMenu.GetComponent<Animation>().Play("InicioEmpezar2");
			print("esperando");
			print("borrando");
			PlayerPrefs.SetInt("Reset",1);
			yield return new WaitForSeconds(4);
			print("activando");
			MenuCapitulos.SetActive(true);
		}
		if(No==true)
		{
			MenuCapitulos.SetActive(true);
			sure.SetActive(false);
		}
		if(Animar!=null) Animar.GetComponent<Animation>().Play(animacion);
		// GetChild(0) throws if the object named "Coger" has no children.
		if(Coger==true)
		{
			cogido = GameObject.Find("Coger");
			if(cogido!=null)
			{
				cogidoHijo = cogido.transform.GetChild(0);
				cogidoHijo.SendMessage("Lanzar");
			}
		}
		// Pressing the same item again clears the selection. Update highlights the selected item.
		if(ObjetoMenu==true)
		if(PlayerPrefs.GetString("USAR")==Pref)
		{
			PlayerPrefs.SetString("USAR","");
			PlayerPrefs.SetString("TEXTOUSAR","");
		}
		else
		{
			PlayerPrefs.SetString("USAR",Pref);
			if(PlayerPrefs.HasKey("Ingles"))PlayerPrefs.SetString("TEXTOUSAR",TextoIngles);
			else PlayerPrefs.SetString("TEXTOUSAR",TextoEspanol);
		}
		if(cerrarMenu==true)PlayerPrefs.DeleteKey("PAUSA");
		// A local y of 0 slides the inventory into view and pauses the game. exitInventario moves
		// it back to 1 and unpauses.
		if(inventario==true)
		{
			PlayerPrefs.SetString("USAR","");
			PlayerPrefs.SetString("TEXTOUSAR","");
			PlayerPrefs.SetInt("PAUSA",1);
			Vector3 abierto = Inv.transform.localPosition;
			abierto.y = 0;
			Inv.transform.localPosition = abierto;
			Ico.SetActive(false);
		}
		if(exitInventario==true)
		{
			PlayerPrefs.DeleteKey("PAUSA");
			Vector3 cerrado = Inv.transform.localPosition;
			cerrado.y = 1;
			Inv.transform.localPosition = cerrado;
			Ico.SetActive(true);
		}
		if(icono==true)	PlayerPrefs.SetInt("PAUSA",1);
		if(Activar1!=null) Activar1.SetActive(true);
		if(Activar2!=null) Activar2.SetActive(true);
		if(Activar3!=null) Activar3.SetActive(true);
		// NuevoJuego leaves Desactivar1 alone here because the nivel branch below decides whether
		// to hide it.
		if(Desactivar1!=null && NuevoJuego==false) Desactivar1.SetActive(false);
		if(Desactivar2!=null  ) Desactivar2.SetActive(false);
		if(Desactivar3!=null  ) Desactivar3.SetActive(false);
		if(creditos==true)Application.OpenURL("https://play.google.com/store/search?q=brirovex");
		if(clasico==true)
		{
			PlayerPrefs.SetString("Mover","Clasico");
			PlayerPrefs.DeleteKey("PAUSA");
		}
		if(gyro==true)
		{
			PlayerPrefs.SetString("Mover","Gyro");
			PlayerPrefs.DeleteKey("PAUSA");
		}
		// Both pref actions also clear "PAUSA".
		if(PonerPref!="")
		{
			PlayerPrefs.SetInt(PonerPref,0);
			PlayerPrefs.DeleteKey("PAUSA");
		}
		if(QuitarPref!="")
		{
			PlayerPrefs.DeleteKey(QuitarPref);
			PlayerPrefs.DeleteKey("PAUSA");
		}
		if(salir==true) Application.LoadLevel("Menu");
		// For NuevoJuego, the first else pairs with the zona check and the last with the Reset
		// check. No Reset and no zona plays the intro and loads the level. A saved zona shows the
		// confirmation panel. An existing Reset replays the menu animation and opens the chapter
		// menu.
		if(nivel!="") {
			if(NuevoJuego==true)
				if(!PlayerPrefs.HasKey("Reset"))
				if(PlayerPrefs.HasKey("zona"))
				{
					sure.SetActive(true);
						Desactivar1.SetActive(false);
				}
				else{
					AnimarMenu.GetComponent<Animation>().Play("InicioEmpezar");
					PlayerPrefs.SetInt("Reset",1);
					yield return new WaitForSeconds(tiempoNivel);
					Application.LoadLevel(nivel);
				}
				else
				{
					AnimarMenu.GetComponent<Animation>().Play("InicioEmpezar2");
					yield return new WaitForSeconds(4);
					PlayerPrefs.SetInt("Reset",1);
					MenuCapitulos.SetActive(true);
					Desactivar1.SetActive(false);
				}
			// zona is only rewritten if it already exists. Choosing chapter 1 deletes it, which
			// Start reads as "only chapter 1 unlocked".
			if (Nuevo==true) {
				PlayerPrefs.SetInt("Reset",1);
				if(PlayerPrefs.HasKey("zona")){
					PlayerPrefs.SetInt("zona",capitulo);
					if(PlayerPrefs.GetInt("zona")==1)PlayerPrefs.DeleteKey("zona");
				}
				Application.LoadLevel(nivel);
			}
			// Continuar loads only while "Reset" is absent and nuevoempiece is false. Start sets
			// nuevoempiece only on a NuevoJuego object that found its key already saved.
			if (Continuar==true)
				if(!PlayerPrefs.HasKey("Reset"))
				if(!nuevoempiece)
				{
					AnimarMenu.GetComponent<Animation>().Play("InicioEmpezar");
					yield return new WaitForSeconds(tiempoNivel);
					Application.LoadLevel(nivel);
				}
				
			}
	}
	public void Update()
	{
		// Greys the continue text once "Reset" exists, the same state in which Continuar does
		// nothing.
		if(Continuar==true && PlayerPrefs.HasKey("Reset")) {
			print("Gris");
			Color gris = Cont.GetComponent<GUIText>().color;
			gris.r = 0.3f;
			gris.g = 0.3f;
			gris.b = 0.3f;
			Cont.GetComponent<GUIText>().color = gris;
		}
		if(ObjetoMenu==true)
		if(PlayerPrefs.GetString("USAR")==Pref)
		{
			Color marcado = GetComponent<GUITexture>().color;
			marcado.r = 0.8f;
			marcado.g = 0.8f;
			marcado.b = 0.8f;
			GetComponent<GUITexture>().color = marcado;
		}
		else
		{
			Color normal = GetComponent<GUITexture>().color;
			normal.r = 0.3f;
			normal.g = 0.3f;
			normal.b = 0.3f;
			GetComponent<GUITexture>().color = normal;
		}
		if(borrarConPref!="")
		if(!PlayerPrefs.HasKey(borrarConPref) && destruir != null) Destroy(destruir.gameObject);
		// Every GUI-tagged button fires on "r" at the same time.
		if(gameObject.tag=="GUI"&&Input.GetKeyDown("r")) StartCoroutine(Lanzar());
		if (Input.touchCount > 0)
		{
			// Each touch that begins inside the texture counts, so two touches in one frame start
			// two coroutines or make two Caja calls.
			for (int i = 0, len = Input.touches.Length; i < len; i++)
			if(Input.touches[i].phase==TouchPhase.Began&&GetComponent<GUITexture>().HitTest(Input.touches[i].position))
			{ if(CF == true) {Caja(); continue;}
				StartCoroutine(Lanzar());
			}
		}
	}
}
