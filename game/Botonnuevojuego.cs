/*
 * Menu button script: each instance acts as one kind of button, chosen by its boolean flags, and
 * Boton performs that button's action. Chapter buttons C1..C4 remove themselves in Start when the
 * matching CapN key is absent. Continuar picks the highest chapter unlocked without gaps and loads
 * it after a 5 second intro animation. si and no answer the new-game confirmation panel that
 * NuevoJuego opens.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Botonnuevojuego : MonoBehaviour {
	public bool NuevoJuego;
	public bool Continuar;
	public bool C1;
	public bool C2;
	public bool C3;
	public bool C4;
	public bool si;
	public bool no;
	public GameObject Capitulos;
	public GameObject Menu;
	public GameObject Sure;
	public GameObject Inicio;
	public int nivel;
	
	public virtual void Start(){
		// Cap1 is written before the checks, so the first chapter button is always kept.
		PlayerPrefs.SetInt("Cap1", 1);
		Menu = GameObject.Find("Menu");
		Sure = GameObject.Find("Sure");
		Inicio = GameObject.Find("Inicio");
		// GameObject.Find only finds active objects, so these four must be active when Start runs.
		Capitulos = GameObject.Find("Capitulos");
		if(C1 == true)
			if (!PlayerPrefs.HasKey ("Cap1"))
				Destroy(this.gameObject);
		if(C2 == true)
			if (!PlayerPrefs.HasKey ("Cap2"))
				Destroy(this.gameObject);
		if(C3 == true)
			if (!PlayerPrefs.HasKey ("Cap3"))
				Destroy(this.gameObject);
		if(C4 == true)
			if (!PlayerPrefs.HasKey ("Cap4"))
				Destroy(this.gameObject);
	}

	public virtual IEnumerator Boton(){
		if(NuevoJuego == true){
			Sure.SetActive(true);
			Menu.SetActive(false);
		}
		if(Continuar == true){
			Inicio.GetComponent<Animation>().Play("InicioEmpezar");
			// Chapters must be unlocked in order: with Cap1 and Cap2 set but not Cap3, nivel is 2
			// even if Cap4 exists; with no Cap1, nivel stays at its previous value, 0 unless it
			// was set in the Inspector.
			if(PlayerPrefs.HasKey("Cap1")){
				nivel = 1;
				if(PlayerPrefs.HasKey("Cap2")){
					nivel = 2;
					if(PlayerPrefs.HasKey("Cap3")){
						nivel = 3;
						if(PlayerPrefs.HasKey("Cap4"))
							nivel = 4;
					}

				}
			}
			yield return new WaitForSeconds(5);
			Application.LoadLevel(nivel);
		}
		if(C1 == true)
			Application.LoadLevel(1);
		if(C2 == true)
			Application.LoadLevel(2);
		if(C3 == true)
			Application.LoadLevel(3);
		if(C4 == true)
			Application.LoadLevel(4);
		if(si == true){
			PlayerPrefs.SetInt("zona", 0);
			// Writing the Reset key makes NohayReset hide the Continuar button the next time it
			// runs.
			PlayerPrefs.SetInt("Reset", 0);
			Sure.SetActive(false);
			Inicio.GetComponent<Animation>().Play("InicioEmpezar");
			Capitulos.SetActive(true);
		}
		if(no == true){
			Sure.SetActive(false);
			Menu.SetActive(true);
		}
	}
}
