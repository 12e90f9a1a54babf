/*
 * Shows the inventory tutorial screen the first time this screen starts, then records it as shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InventoryAwake : MonoBehaviour
{
    public UITutorialPerScreen uITutorialPerScreen;

    IEnumerator Start()
    {
        // A zero-second wait still suspends the coroutine until a later frame, so the check runs
        // after the first frame.
        yield return new WaitForSeconds(0f);

        if (uITutorialPerScreen.GetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.INVENTORY) == false)
        {
            uITutorialPerScreen.SetTutorialScreenActive((int)UITutorialPerScreen.MainMenuScreenType.INVENTORY);
            uITutorialPerScreen.SetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.INVENTORY);
        }
    }
}
