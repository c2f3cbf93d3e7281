using UnityEngine;

/// <summary>
/// The rock-breaking code (not part of this project) counts the pickaxe's uses here.
/// </summary>
public class StoneCut : MonoBehaviour
{
    public static int pickaxecount;
}
