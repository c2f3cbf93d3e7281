using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inventory panel. Its child 1 holds width x height slots, and a slot holds at most one stack,
/// at its child 0: an object named after the item with ItemOnObject, DragItem and its amount label.
/// </summary>
public class Inventory : MonoBehaviour
{
    public int width;
    public int height;
    public ItemDataBaseList itemDatabase;
    public List<Item> ItemsInInventory = new List<Item>();

    ItemOnObject[] stacks()
    {
        return transform.GetChild(1).GetComponentsInChildren<ItemOnObject>(true);
    }

    public void openInventory()
    {
        gameObject.SetActive(true);
    }

    public void closeInventory()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The item of that id from the item data, as a new stack of that amount in the first empty slot.
    /// </summary>
    public void addItemToInventory(int id, int value)
    {
        Item item = itemDatabase.itemList.Find(i => i.itemID == id);
        addItemToSlot(new Item { itemName = item.itemName, itemID = id, itemDesc = item.itemDesc, itemValue = value });
        updateDataBaseStroage();
    }

    public void addItemToSlot(Item item)
    {
        for (int i = 0; i < transform.GetChild(1).childCount; i++)
        {
            Transform slot = transform.GetChild(1).GetChild(i);
            if (slot.childCount == 0)
            {
                GameObject stack = new GameObject(item.itemName);
                stack.transform.SetParent(slot);
                stack.AddComponent<ItemOnObject>().item = item;
                stack.AddComponent<DragItem>();
                stack.AddComponent<Text>().text = item.itemValue.ToString();
                return;
            }
        }
    }

    /// <summary>
    /// Where a stack of that id is in a slot, adds the amount to it and returns true. GameController asks this
    /// before it reads ItemsInInventory, so the list is rebuilt first: stacks removed since are not counted.
    /// </summary>
    public bool checkIfItemAllreadyExist(int id, int value)
    {
        updateItemList();
        foreach (ItemOnObject stack in stacks())
        {
            if (stack.item.itemID == id)
            {
                stack.item.itemValue += value;
                stackableSettings();
                return true;
            }
        }
        return false;
    }

    public void updateItemList()
    {
        ItemsInInventory.Clear();
        foreach (ItemOnObject stack in stacks())
        {
            ItemsInInventory.Add(stack.item);
        }
    }

    /// <summary>
    /// Each stack's amount label shows its item's value.
    /// </summary>
    public void stackableSettings()
    {
        foreach (ItemOnObject stack in stacks())
        {
            stack.GetComponent<Text>().text = stack.item.itemValue.ToString();
        }
    }

    /// <summary>
    /// Stores the occupied slots' items as the saved inventory.
    /// </summary>
    public void updateDataBaseStroage()
    {
        FindObjectOfType<GameController>().UpdateInventoryUser();
    }
}
