using UnityEngine;

/// <summary>
/// The hunting code (not part of this project) counts the bow's and the knife's uses here.
/// </summary>
public class CharacterDamage : MonoBehaviour
{
    public static int bowcountattack;
    public static int knifecountattack;
}
