using UnityEngine;

/// <summary>
/// Removes its object a set time after it starts.
/// </summary>
public class DeadTime : MonoBehaviour
{
    public float LifeTime = 3;

    // Use this for initialization
    void Start()
    {
        // LifeTime is in seconds, counted from Start.
        Destroy(gameObject, LifeTime);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
