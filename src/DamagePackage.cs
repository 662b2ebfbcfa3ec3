/*
 * Carries a damage amount together with the GameObject that dealt it.
 */
using UnityEngine;


public struct DamagePackage
{
    public int Damage;
    public GameObject Owner;
}
