/*
 * Button handlers that store the chosen control scheme in the acceleration pref (0 for buttons, 1
 * for accelerometer), load loading3, and log the stored level to analytics when it is available.
 */
using UnityEngine;

public class selectControls : MonoBehaviour {

	public void selectButtons()
	{
		PlayerPrefs.SetInt("acceleration", 0);
		
		Application.LoadLevel ("loading3");

		if (GoogleAnalytics.Instance) {
			
			
			GoogleAnalytics.Instance.LogScreen (PlayerPrefs.GetString ("level"));
		}
	}
	
	public void selectAccelerometer()
	{
		PlayerPrefs.SetInt("acceleration", 1);
		
		Application.LoadLevel ("loading3");
		
		
		if (GoogleAnalytics.Instance) {
			
			
			GoogleAnalytics.Instance.LogScreen (PlayerPrefs.GetString ("level"));
		}
	}
}
