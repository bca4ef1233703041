/*
 * On Awake, repositions the leftPanel, rightPanel and optional scroll children according to the
 * screen aspect ratio; ratios of 1.75 or more keep the scene layout.
 */
using UnityEngine;

public class fitPanels : MonoBehaviour {

	float aspectRatio;
	void Awake () {


		// 1.0F forces float division; for example, 1280×800 gives 1.6, which takes the first
		// branch.
		aspectRatio = 1.0F*Screen.width/Screen.height;

		if (aspectRatio < 1.7f) {
			
			transform.Find("leftPanel").localPosition = new Vector2(97, 0);
			transform.Find("rightPanel").localPosition = new Vector2(-96, 0);


			if(transform.Find("scroll"))
				transform.Find("scroll").localPosition = new Vector2(515, -315);

			
		} else if (aspectRatio < 1.75f) {
			
			transform.Find("leftPanel").localPosition = new Vector2(39 , 0);
			transform.Find("rightPanel").localPosition = new Vector2(-36, 0);

			if(transform.Find("scroll"))
				transform.Find("scroll").localPosition = new Vector2(510 , -315);

		}

	
	}

}
