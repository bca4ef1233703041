using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved sensitivity on the slider and labels it as a whole number.
/// </summary>
public class getSensitivity : MonoBehaviour {
    public Text sensValue;

    // Use this for initialization
    void Start () {
        // The slider holds the stored value divided by 10.
        GetComponent<Slider>().value = PlayerPrefs.GetFloat("AccelerationSensitivity") / 10;
    }
	
	// Update is called once per frame
	void Update () {
        // For example, 0.57 shows as 5.
        sensValue.text = "Sensitivity " + (int) (GetComponent<Slider>().value* 10);
	}
}
