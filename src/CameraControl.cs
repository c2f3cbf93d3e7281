/*
 * Holds only the thirdPersonActive flag, which the show command prints.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public bool thirdPersonActive;
}
