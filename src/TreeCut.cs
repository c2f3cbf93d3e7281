using UnityEngine;

/// <summary>
/// The tree-cutting code (not part of this project) counts the axe's uses here.
/// </summary>
public class TreeCut : MonoBehaviour
{
    public static int countaxe;
}
