/*
 * Looks up leftPanel and rightPanel anywhere in the scene during Awake, then in Start offsets them
 * according to the screen aspect ratio and logs that ratio.
 */
using UnityEngine;

public class fitPopularResolutions : MonoBehaviour {

	Transform leftPanel;
	Transform rightPanel;

	void Awake () {

		leftPanel = GameObject.Find ("leftPanel").transform;
		rightPanel = GameObject.Find ("rightPanel").transform;

	}

	void Start () {
		
		// For example, 1280×800 gives exactly 1.6 and takes the second branch, while 1024×600
		// gives about 1.71 and leaves both panels unchanged.
		if (1.0F * Screen.width / Screen.height < 1.6f) {

			leftPanel.localPosition = new Vector3 (140, 0, 0);
			rightPanel.localPosition = new Vector3 (-150, 0, 0);
			
		} else if (1.0F * Screen.width / Screen.height < 1.7f) {
			
			leftPanel.localPosition = new Vector3 (85, 0, 0);
			rightPanel.localPosition = new Vector3 (-96, 0, 0);
			
		}

		
		Debug.Log("resolution : " + (1.0F * Screen.width / Screen.height));
		
		
	}
}
