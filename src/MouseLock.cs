/*
 * Holds one static flag that every user shares; it has no per-object state.
 */
using UnityEngine;

public class MouseLock : MonoBehaviour
{
    public static bool MouseLocked;
}
