using System;

/// <summary>
/// One stack's item: what it is and how many the stack holds (itemValue).
/// </summary>
[Serializable]
public class Item
{
    public string itemName;
    public int itemID;
    public string itemDesc;
    public int itemValue;
}
