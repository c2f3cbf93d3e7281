using System.Collections;
using UnityEngine;

/// <summary>
/// Its weapons are its children with WeaponBehavior: 0 the bare hands, 1 Knife, 2 Bow, 3 Axe, 4 PickAxe.
/// </summary>
public class PlayerWeapons : MonoBehaviour
{
    /// <summary>
    /// Makes weapon index the one held: its object active, the other weapons' inactive.
    /// </summary>
    public IEnumerator SelectWeapon(int index, bool instant, bool silent)
    {
        WeaponBehavior[] weapons = GetComponentsInChildren<WeaponBehavior>(true);
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].gameObject.SetActive(i == index);
        }
        yield break;
    }
}
