using UnityEngine;

/// <summary>
/// One of the plane's launchers. An empty launcher reloads over ReloadTime seconds.
/// </summary>
public class WeaponLauncher : MonoBehaviour
{
    public GameObject Missile;
    public Sprite Icon;
    public int Ammo = 10;
    public int AmmoMax = 10;
    public float ReloadTime = 2;
    public bool InfinityAmmo;
    // 0 to 1 while reloading.
    public float ReloadingProcess;

    void Update()
    {
        if (Ammo > 0 || InfinityAmmo)
            return;

        ReloadingProcess += Time.deltaTime / ReloadTime;
        if (ReloadingProcess >= 1)
        {
            Ammo = AmmoMax;
            ReloadingProcess = 0;
        }
    }

    public void Shoot()
    {
        if (Ammo <= 0 && !InfinityAmmo)
            return;

        Instantiate(Missile, transform.position, transform.rotation);
        if (!InfinityAmmo)
            Ammo--;
    }
}
