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
		bool _29 = true, _30 = true, _31 = true, _32 = true;
		// Cap1 is written here, so the Cap1 check below never removes the chapter 1 button.
		PlayerPrefs.SetInt("Cap1", 1);
		Menu = GameObject.Find("Menu");
		Sure = GameObject.Find("Sure");
		Inicio = GameObject.Find("Inicio");
		Capitulos = GameObject.Find("Capitulos");
		// Chapter buttons delete themselves when that chapter's key has never been saved.
		if(C1 == _29)
			if (!PlayerPrefs.HasKey ("Cap1"))
				Destroy(this.gameObject);
		if(C2 == _30)
			if (!PlayerPrefs.HasKey ("Cap2"))
				Destroy(this.gameObject);
		if(C3 == _31)
			if (!PlayerPrefs.HasKey ("Cap3"))
				Destroy(this.gameObject);
		if(C4 == _32)
			if (!PlayerPrefs.HasKey ("Cap4"))
				Destroy(this.gameObject);
	}

	public virtual IEnumerator Boton(){
		bool _33 = true;
		if(NuevoJuego == _33){
			Sure.SetActive(true);
			Menu.SetActive(false);
		}
		if(Continuar == _33){
			Inicio.GetComponent<Animation>().Play("InicioEmpezar");
			// Continue picks the highest chapter reached only through an unbroken chain of keys; a
			// missing Cap2 stops at 1 even if Cap3 exists.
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
			// Waits 5 s so the start animation can play before loading.
			yield return new WaitForSeconds(5);
			Application.LoadLevel(nivel);
		}
		if(C1 == _33)
			Application.LoadLevel(1);
		if(C2 == _33)
			Application.LoadLevel(2);
		if(C3 == _33)
			Application.LoadLevel(3);
		if(C4 == _33)
			Application.LoadLevel(4);
		if(si == _33){
			// Confirming a new game writes Reset, which NohayReset reads to hide Continue.
			PlayerPrefs.SetInt("zona", 0);
			PlayerPrefs.SetInt("Reset", 0);
			Sure.SetActive(false);
			Inicio.GetComponent<Animation>().Play("InicioEmpezar");
			Capitulos.SetActive(true);
		}
		if(no == _33){
			Sure.SetActive(false);
			Menu.SetActive(true);
		}
	}
}
