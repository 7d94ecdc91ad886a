/*
 * At Start, sets three sprites from the first three artifact inventory entries in the DataManager
 * singleton's game data, naming each sprite "AR" plus the entry value. SetUI_Artifact is public,
 * so other code can call it again to refresh the sprites.
 */
using UnityEngine;

public class PlayerArtifact : MonoBehaviour
{

    public UISprite[] Sprite_Artifact;

    // Use this for initialization
    void Start()
    {
        SetUI_Artifact();
    }

    public void SetUI_Artifact()
    {
        // An inventory entry of 5 selects the sprite named AR5.
        Sprite_Artifact[0].spriteName = "AR" + Singleton<DataManager>.Instance.gameData.Artifact_Inven[0];
        Sprite_Artifact[1].spriteName = "AR" + Singleton<DataManager>.Instance.gameData.Artifact_Inven[1];
        Sprite_Artifact[2].spriteName = "AR" + Singleton<DataManager>.Instance.gameData.Artifact_Inven[2];

    }
}
