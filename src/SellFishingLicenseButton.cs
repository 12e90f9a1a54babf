/*
 * Declares a component with no fields and no behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;





public class SellFishingLicenseButton : MonoBehaviour
{
}
