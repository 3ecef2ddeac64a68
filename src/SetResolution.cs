/*
 * Forces a 1280x800 fullscreen resolution when the object wakes.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour
{
    void Awake()
    {
        Screen.SetResolution(1280, 800, true);
    }
    void Update()
    {
    }
}
