/*
 * A mouse click on this object's collider passes its configured level index to the local map
 * changer.
 */
using UnityEngine;

public class SelectLocalFishingLevel : MonoBehaviour
{
    public ChangeMapLocal changeMapLocal;
    public int thisLevelIndex;

    private void OnMouseDown()
    {
        changeMapLocal.SetSelectedFishingLevel(thisLevelIndex);
    }
}
