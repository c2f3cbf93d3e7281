using UnityEngine;

/// <summary>
/// The tutorial buttons' behaviour, which GameController only enables.
/// </summary>
public class TutorialHandler : MonoBehaviour
{
}
