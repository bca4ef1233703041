using UnityEngine;

/// <summary>
/// Base death handling: leaves its effect (an Explosion) where the plane was and removes the plane.
/// </summary>
public class FlightOnDead : MonoBehaviour
{
    public GameObject Effect;

    public virtual void OnDead(GameObject killer)
    {
        if (Effect)
            Instantiate(Effect, transform.position, transform.rotation);

        Destroy(gameObject);
    }
}
