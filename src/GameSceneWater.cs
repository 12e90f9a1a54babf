/*
 * On Awake, sets this renderer's texture to the water texture of the current world map's current
 * local map; reading material gives this renderer its own material instance.
 */
using UnityEngine;

public class GameSceneWater : MonoBehaviour
{
    public ChaptersDatabaseSO chaptersDatabaseSO;

    public Renderer thisRenderer;

    void Awake()
    {
        thisRenderer.material.mainTexture = chaptersDatabaseSO.worldMaps[GeneralInformationHolder.currentWorldMapIndex].worldMapLocalMaps[GeneralInformationHolder.currentWorldMapLocalMapIndex].waterTexture;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
