/*
 * Marks each weapon child of the player; show prints its haveWeapon flag.
 */
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}
