/*
 * Calls Initialise on the assigned iAPManager after Start yields once on WaitForSeconds(0), rather
 * than during Start itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapAwake : MonoBehaviour
{
    public IAPManager iAPManager; 

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(0);

        iAPManager.Initialise();
    }
}
