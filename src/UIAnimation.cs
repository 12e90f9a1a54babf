using UnityEngine;

/// <summary>
/// Marks a UI element as animated. The list builders (shop, inventory and restaurant rows) hand
/// the UIAnimation of every element they generate to their screen's UIAnimationController; no
/// script calls anything on it, so it has no members of its own.
/// </summary>
public class UIAnimation : MonoBehaviour
{
}
