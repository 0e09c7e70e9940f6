// Stand-in for the vehicle camera asset: the follow camera's view settings; as a Behaviour it can be switched off.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public int Switch;
    public float Angle;
    public float height;
    public float distance;
}
