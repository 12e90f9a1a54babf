using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One per animated screen; the map buttons, back buttons and confirmation screens carry a
/// reference to it.
/// </summary>
public class UIAnimationController : MonoBehaviour
{
    /// <summary>
    /// The UIAnimation of every element the list builders generate, queued in the order built. It
    /// is only ever added to, and an element without a UIAnimation adds a null entry.
    /// </summary>
    public List<UIAnimation> uIAnimation_Temp = new List<UIAnimation>();
}
