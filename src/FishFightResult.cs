/*
 * Builds the result panel after a fight. On a catch, it weights the current map's fish by the
 * equipped bait and rolls once against the summed chances to pick a fish type and index. It then
 * scales that fish's size and weight between their minimum and maximum by the final score, fills
 * the panel and adds the fish to the inventory. A loss shows a fixed boot entry instead. Both
 * outcomes play their sound if music is enabled and vibrate if vibration is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishFightResult : MonoBehaviour
{
    public FishDatabaseSO fishDatabase;
    public BaitDatabaseSO baitDatabaseSO;

    public Sprite resultUnsuccesfulImage;

    public Inventory inventory;
    public ScoreController scoreController;

    public GameObject fishFightResultPanel;
    public GameObject fishFightResultRarityObj;
    public Text fishFightResultName;
    public Text fishFightResultRarity;
    public Image fishFightResultImage;
    public Text fishFightResultSize;
    public Text fishFightResultWeight;

    public AudioSource successfulSoundEffect;
    public AudioSource unsuccessfulSoundEffect;
    public AudioSource fightResultSoundEffect;

    private GameObject fishingLineLastBone;
    private int cheatFishType;
    private int cheatFishIndex;

    private void Awake()
    {
        fishingLineLastBone = GameObject.FindGameObjectWithTag("FishingLineLastBone");
    }

    void Start()
    {
        // This replaces any AudioSource assigned in the Inspector with the one on the object named
        // FightResult.
        fightResultSoundEffect = GameObject.Find("FightResult").GetComponent<AudioSource>();
    }

    public void ShowResultSuccessful(float scoreFinal)
    {
        // The same two bait values go into the sum, the list and the type and index lookups, so
        // all of them describe one chance table.
        int fishTypeChance = baitDatabaseSO.GetChanceForFishTypeOfABait(inventory.GetWorldMapLocalMapIndexOfEquippedBait(), inventory.GetBaitIndexOfEquippedBait());
        float fishPerFishTypeChanceIncrease = baitDatabaseSO.GetChanceIncreaseOfABait(inventory.GetWorldMapLocalMapIndexOfEquippedBait(), inventory.GetBaitIndexOfEquippedBait());

        float sumOfChances = fishDatabase.GetSumOfChancesPerWorldMapLocalMap(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex, fishTypeChance, fishPerFishTypeChanceIncrease);
        var listOfChances = fishDatabase.GetListOfChancesPerWorldMapLocalMap(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex, fishTypeChance, fishPerFishTypeChanceIncrease);
        // The roll falls anywhere from zero up to the total of all chances.
        float roll = Random.Range(0f, sumOfChances);

        // The loop walks the cumulative chances. For example, with chances 50, 30 and 20 and a
        // roll of 65, the first step leaves 15 and the second gives 15 - 30 <= 0, so entry 1 wins;
        // a roll of exactly 50 picks entry 0 because the test uses <=.
        for (int i = 0; i < listOfChances.Count; i++)
        {
            if (roll - listOfChances[i] <= 0f)
            {
                // The type and index are found from the winning chance value together with the
                // same bait arguments.
                int fishType = fishDatabase.GetFishTypeBasedOnChance(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex, listOfChances[i], fishTypeChance, fishPerFishTypeChanceIncrease);
                int fishIndex = fishDatabase.GetFishIndexInTypeBasedOnChance(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex, listOfChances[i], fishTypeChance, fishPerFishTypeChanceIncrease);

                // This is linear interpolation by score. For example, a final score of 75 with a
                // size range of 20 to 40 gives 0.75 * 20 + 20 = 35.
                float saveSize = (scoreController.GetScoreFinal() / 100f) * (fishDatabase.GetSizeMaxOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex) - fishDatabase.GetSizeMinOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex)) + fishDatabase.GetSizeMinOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex);
                float saveWeight = (scoreController.GetScoreFinal() / 100f) * (fishDatabase.GetWeightMaxOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex) - fishDatabase.GetWeightMinOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex)) + fishDatabase.GetWeightMinOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex);

                fishFightResultRarityObj.SetActive(true);

                // A type outside these five cases leaves the previous rarity text in place.
                switch (fishType)
                {
                    case (int)FishType.Common:
                        {
                            fishFightResultRarity.text = "Common";

                            break;
                        }
                    case (int)FishType.Uncommon:
                        {
                            fishFightResultRarity.text = "Uncommon";

                            break;
                        }
                    case (int)FishType.Rare:
                        {
                            fishFightResultRarity.text = "Rare";

                            break;
                        }
                    case (int)FishType.Epic:
                        {
                            fishFightResultRarity.text = "Epic";

                            break;
                        }
                    case (int)FishType.Legendary:
                        {
                            fishFightResultRarity.text = "Legendary";

                            break;
                        }
                }

                ActivateFishFightResultPanel(fishType, fishIndex, saveSize, saveWeight);

                // The inventory stores the weight but not the size.
                inventory.AddFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndex, saveWeight);

                // Only the first match is used. If no entry matches, for instance with an empty
                // list, no panel is shown and no fish is added, but the sound and vibration below
                // still run.
                break;
            }

            roll -= listOfChances[i];
        }

        // This sound is gated on the music setting.
        if (GeneralInformationHolder.isMusic)
        {
            successfulSoundEffect.Play();
        }

        if (GeneralInformationHolder.isVibration)
        {
            Handheld.Vibrate();
        }
    }

    public void ShowResultSuccessfulCheat()
    {
        fishFightResultPanel.SetActive(true);
        // The size and weight values are fixed.
        ActivateFishFightResultPanel(cheatFishType, cheatFishIndex, 1f, 2f);
    }

    private void ActivateFishFightResultPanel(int fishType, int fishIndexInType, float size, float weight)
    {
        // FishType.NONE selects the fixed boot texts and sprite, and the size and weight arguments
        // are ignored.
        if (fishType != (int)FishType.NONE)
        {
            fishFightResultName.text = fishDatabase.GetNameOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndexInType);
            fishFightResultImage.sprite = fishDatabase.GetImageOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndexInType);
            fishFightResultSize.text = size.ToString("F1") + " CM";
            fishFightResultWeight.text = weight.ToString("F1") + " KG";
        }
        else
        {
            fishFightResultName.text = "Genuine Leather Boot";
            fishFightResultImage.sprite = resultUnsuccesfulImage;
            fishFightResultSize.text = "EU 42 / US 8.5";
            fishFightResultWeight.text = "1.1 KG / 2.5 LBS";
        }

        fishFightResultPanel.SetActive(true);
    }

    public void ShowResultUnsuccessful()
    {
        // A failed catch has no rarity, so the rarity line is hidden before the panel opens.
        fishFightResultRarityObj.SetActive(false);

        fishFightResultPanel.SetActive(true);
        ActivateFishFightResultPanel((int)FishType.NONE, 0, 0f, 0f);

        if (GeneralInformationHolder.isMusic)
        {
            unsuccessfulSoundEffect.Play();
        }

        if (GeneralInformationHolder.isVibration)
        {
            Handheld.Vibrate();
        }
    }
}
