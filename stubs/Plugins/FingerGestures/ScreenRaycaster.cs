// Stand-in for the FingerGestures plug-in: ScreenRaycaster (required beside the detectors) and ScreenRaycastData; no raycasting.
using UnityEngine;

public class ScreenRaycaster : MonoBehaviour
{
}

public struct ScreenRaycastData
{
}
