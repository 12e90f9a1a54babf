/*
 * Removes the GameObject carrying this component when DestroyThisPanel is called.
 */
using UnityEngine;

public class FishFightResultPanel : MonoBehaviour
{
    public void DestroyThisPanel()
    {
        Destroy(gameObject);
    }
}
