// Stand-in for the EasyJoystick asset: the on-screen joystick, switched on and off through enable.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
}
