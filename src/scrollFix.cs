/*
 * While inside is true (set by Adjust, cleared by AdjustEnd), the first child moves to the touch
 * nearest this object within half the screen width, or to the mouse when there are no touches.
 * Every frame it also eases back toward local zero.
 */
using UnityEngine;

public class scrollFix : MonoBehaviour {

	GameObject control;

	public bool inside;

	// Use this for initialization
	void Start () {

		control = transform.GetChild (0).gameObject;
	
	}

	public void Adjust () {

		inside = true;
	}

	public void AdjustEnd () {

		inside = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (inside) {

			Touch[] myTouches = Input.touches;

			float dist;
			float distThreshold = 10000;
			// Falls back to touch 0 when no touch lies within half the screen width.
			int closestIndex = 0;

			if (myTouches.Length > 0) {


				for (int i=0; i<Input.touchCount;i++) {

					dist = Vector2.Distance (transform.position, myTouches [i].position);
					if (dist < Screen.width / 2) {

						if (dist < distThreshold) {

							distThreshold = dist;

						
							closestIndex = i;

						}
					}	
				}	



				control.transform.position = Input.GetTouch (closestIndex).position;


			} else {

				control.transform.position = Input.mousePosition;

			}

		}

		control.transform.localPosition = Vector2.Lerp(control.transform.localPosition, Vector2.zero, Time.deltaTime * 5);

	}
}
