using UnityEngine;

/// <summary>
/// The player's needs. Lower hunger and thirst points mean less hungry or thirsty.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float hungerPoints;
    public float thirstPoints;

    public void UpdateHunger(float amount)
    {
        hungerPoints = Mathf.Clamp(hungerPoints + amount, 0f, 100f);
    }

    public void UpdateThirst(float amount)
    {
        thirstPoints = Mathf.Clamp(thirstPoints + amount, 0f, 100f);
    }

    public void HealPlayer(float amount, bool isHitPoints)
    {
        hitPoints = Mathf.Clamp(hitPoints + amount, 0f, 100f);
    }
}
