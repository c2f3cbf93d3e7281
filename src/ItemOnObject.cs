using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a stack's object in an inventory slot and holds the stack's item; its amount label follows the item.
/// </summary>
public class ItemOnObject : MonoBehaviour
{
    public Item item;

    void Update()
    {
        GetComponent<Text>().text = item.itemValue.ToString();
    }
}
