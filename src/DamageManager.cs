using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public int HP = 100;

    /// <summary>
    /// Takes the damage off HP. The object's FlightOnDead handles its death once, when HP first reaches 0.
    /// </summary>
    public void ApplyDamage(DamagePackage package)
    {
        if (HP <= 0)
            return;

        HP -= package.Damage;
        if (HP <= 0)
        {
            HP = 0;
            GetComponent<FlightOnDead>().OnDead(package.Owner);
        }
    }
}
