/*
 * Asset holding shop and restaurant speech lines and returning one at random.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "SpeechBubbleTextDatabaseSO", menuName = "ScriptableObjects/SpeechBubbleTextDatabaseSO", order = 14)]
public class SpeechBubbleTextDatabaseSO : ScriptableObject
{
    public List<string> shopTexts;
    public List<string> restaurantTexts;

    //Gets a random shop text
    public string GetRandomShopText()
    {
        // The integer Random.Range excludes its maximum, so every index can occur, but an empty
        // list throws.
        return shopTexts[Random.Range(0, shopTexts.Count)];
    }

    //Gets a random restaurant text
    public string GetRandomRestaurantText()
    {
        return restaurantTexts[Random.Range(0, restaurantTexts.Count)];
    }
}
