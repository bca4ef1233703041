/*
 * Applies a one-time blast when spawned: it plays one clip from Sounds and pushes every rigidbody
 * within Radius away from the centre.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public int Force;
    public int Radius;
    public AudioClip[] Sounds;

    // Use this for initialization
    void Start()
    {
        Vector3 expPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(expPos, Radius);
        if (Sounds.Length > 0)
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1
            // can be picked.
            AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], transform.position);
        }
        foreach (Collider target in colliders)
        {
            // Colliders without a Rigidbody are skipped. The final 3 is the upwards modifier,
            // which also lifts targets.
            if (target.GetComponent<Rigidbody>())
                target.GetComponent<Rigidbody>().AddExplosionForce(Force, expPos, Radius, 3);
        }
    }
}
