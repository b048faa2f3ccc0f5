/*
 * Shows the new-game button every time and shows the continue button only while no Reset key is
 * saved.
 */
using UnityEngine;

[System.Serializable]
public class NohayReset : MonoBehaviour {
	public GameObject NuevoJuego;
	public GameObject Continuar;
	public virtual void Start(){
		// Botonnuevojuego writes Reset when a new game is confirmed, which hides Continuar
		// afterwards.
		if(PlayerPrefs.HasKey("Reset")){
			print("hay reset");
			this.NuevoJuego.SetActive(true);
			Continuar.SetActive(false);
		}
		if(!PlayerPrefs.HasKey("Reset")){
			print("no hay reset");
			this.NuevoJuego.SetActive(true);
			Continuar.SetActive(true);
		}
	}
}
