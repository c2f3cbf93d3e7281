using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on each stack's object. temp is the item of the stack the player last selected, which
/// GameController.HandleConsumeItems consumes or discards.
/// </summary>
public class DragItem : MonoBehaviour, ISelectHandler
{
    public static Item temp;

    public void OnSelect(BaseEventData eventData)
    {
        temp = GetComponent<ItemOnObject>().item;
    }
}
