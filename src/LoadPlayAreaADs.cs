using UnityEngine;

public class LoadPlayAreaADs : MonoBehaviour
{
    /// <summary>
    /// Whether video ads are on.
    /// </summary>
    public static bool toogle = true;
}
