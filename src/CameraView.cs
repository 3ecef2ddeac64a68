using UnityEngine;

/// <summary>
/// The menu's camera; AnimationController holds it but calls nothing on it.
/// </summary>
public class CameraView : MonoBehaviour
{
}
