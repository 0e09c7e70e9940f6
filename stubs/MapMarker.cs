// Stand-in for the minimap asset: a marker that shows on the minimap while isActive.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
