/*
 * One hit: the damage taken, and the object that dealt it.
 */
using UnityEngine;

public struct DamagePackage {
	public int Damage;
	
	public GameObject Owner;
}
