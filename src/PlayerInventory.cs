using UnityEngine;

/// <summary>
/// On the "Player" object. It fills the inventory with the saved items as the scene wakes, so they are
/// in the slots before GameController.Start.
/// </summary>
public class PlayerInventory : MonoBehaviour
{
    public GameObject inventory;

    void Awake()
    {
        Inventory inv = inventory.GetComponent<Inventory>();
        if (PlayerPrefs.HasKey("DataInventory"))
        {
            foreach (Item item in JsonHelper.FromJson<Item>(PlayerPrefs.GetString("DataInventory")))
            {
                inv.addItemToSlot(item);
            }
        }
        inv.updateItemList();
    }
}
