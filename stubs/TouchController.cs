// Stand-in for the touch-controls asset: a controller's touch zones, each knowing whether it is shown,
// and CFInput, which hands buttons on to the engine's Input.
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public TouchZone[] touchZones = new TouchZone[0];
}

public class TouchZone
{
    public bool shown;
    public void Show(bool instant) { shown = true; }
    public void Hide(bool instant) { shown = false; }
}

public static class CFInput
{
    public static bool GetButton(string buttonName) { return Input.GetButton(buttonName); }
}
