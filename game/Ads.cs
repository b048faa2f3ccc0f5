/*
 * Watches the PlayerPrefs key "Anuncio" every frame; once it appears, the key is cleared and a
 * video ad is shown for placementId. Start initializes Unity Ads in test mode on supported
 * platforms. Whatever the ad's result, the callback sets "zona" and "Reset" to 0 and loads the
 * Menu scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class Ads : MonoBehaviour {
	 public string gameIdAndroid = "YOUR_GAME_ID";
	 public string placementId = "rewardedVideo";

	void Start () {
		if (Advertisement.isSupported) {
            Advertisement.Initialize(gameIdAndroid, true);
        }
	}
	
	void Update () {
		
		// The key is deleted before the ad is shown so that the next frame does not start a second
		// ad.
		if(PlayerPrefs.HasKey("Anuncio")){
			PlayerPrefs.DeleteKey("Anuncio");
			ShowAd();
		}
		
	}
	
	void ShowAd () {	
	Advertisement.IsReady(placementId);
	print("iniciado anuncio");
	var options = new ShowOptions{ resultCallback = HandleShowResult };
	Advertisement.Show(placementId,options);
	}
	
	/// <summary>
	/// Finished, skipped and failed results all do the same reset and menu load; only the log
	/// message differs.
	/// </summary>
	void HandleShowResult(ShowResult result){
    if(result == ShowResult.Finished){
         Debug.Log ("Mostrando video");
		 PlayerPrefs.SetInt("zona",0);
		PlayerPrefs.SetInt("Reset",0);
		PlayerPrefs.DeleteKey("Anuncio");
		 Application.LoadLevel("Menu");
    }else if(result == ShowResult.Skipped){
        Debug.LogWarning("Video was skipped - Do NOT reward the player");
		PlayerPrefs.SetInt("zona",0);
		PlayerPrefs.SetInt("Reset",0);
		PlayerPrefs.DeleteKey("Anuncio");
		Application.LoadLevel("Menu");
    }else if(result == ShowResult.Failed){
        Debug.LogError("Video failed to show");
		PlayerPrefs.SetInt("zona",0);
		PlayerPrefs.SetInt("Reset",0);
		PlayerPrefs.DeleteKey("Anuncio");
	   Application.LoadLevel("Menu");
    }

}
}
