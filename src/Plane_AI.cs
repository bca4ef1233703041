using UnityEngine;

/// <summary>
/// Adding this component makes Unity also add an AIController.
/// </summary>
[RequireComponent(typeof(AIController))]
public class Plane_AI : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	}
}
