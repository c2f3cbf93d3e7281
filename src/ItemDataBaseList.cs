/*
 * An asset holding the item list, which addItemToInventory searches by itemID.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemDataBaseList : ScriptableObject
{
    public List<Item> itemList = new List<Item>();
}
