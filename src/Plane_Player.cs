using UnityEngine;

/// <summary>
/// Adding this component makes Unity also add a PlayerManager.
/// </summary>
[RequireComponent(typeof(PlayerManager))]
public class Plane_Player : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
