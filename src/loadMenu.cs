/*
 * Drives scene transitions. In the loading scene, Update loads play at once. In loading3, it
 * counts adsTimer down, shows one interstitial and then loads game.
 */
using UnityEngine;


public class loadMenu : MonoBehaviour {
	
	
	float adsTimer = 1;

	#region /********** AWAKE() ******/



	void Awake ()
	{


		PlayerPrefs.SetInt ("ads5",0);


	}


	#endregion




	#region /********** UPDATE () ******/


	void Update ()
	{

		if (Application.loadedLevelName == "loading") {

			Application.LoadLevel ("play");


		}

		if (Application.loadedLevelName == "loading3") {




			// Once the falling timer enters the 0.5–0.6 window, the ad shows and the timer drops
			// to 0.2, below the window, so game loads roughly 0.2 s later.
			if ((adsTimer < 0.6f) && (adsTimer > 0.5f)) {

				GameObject.Find ("IAS").GetComponent<i6parser> ().showInterstitial ();
			
				adsTimer = 0.2f;

			}


			if (adsTimer > 0) {
				
				adsTimer -= Time.deltaTime;

			} else {
				
				Application.LoadLevel ("game");
			}


		}



	}


	public void loadLevel (string name)
	{

		Application.LoadLevel (name);
	}



	public void MoreGames ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=veldevan+Games");
	}




	#endregion
	

}
