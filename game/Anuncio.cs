/*
 * Polls the "Anuncio" key each physics step. Once an ad is ready it shows it, resets "zona" and
 * "Reset", loads Menu and clears the key.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Anuncio : MonoBehaviour {
	
	public void FixedUpdate(){
		if(PlayerPrefs.HasKey("Anuncio")){
			if(Advertisement.IsReady()){
				Advertisement.Show();
				PlayerPrefs.SetInt("zona",0);
				PlayerPrefs.SetInt("Reset",0);
				Application.LoadLevel("Menu");
				PlayerPrefs.DeleteKey("Anuncio");
			}else{
				Debug.Log("Anuncio no Cargado");
			}
		}
	}
}
