using UnityEngine;

/// <summary>
/// Sits on a stack's object in an inventory slot and holds the stack's item.
/// </summary>
public class ItemOnObject : MonoBehaviour
{
    public Item item;
}
