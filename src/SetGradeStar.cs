/*
 * Shows rarity with stars: all five are set to empty, then the first starnum are filled.
 */
using UnityEngine;

public class SetGradeStar : MonoBehaviour
{
    public UISprite[] Sprite_Star;

	public void SetStar(int starnum)
    {
        for (int i = 0; i < 5; i++)
        {
            Sprite_Star[i].spriteName = "star_empty";
        }

        for (int j = 0; j < starnum; j++)
        {
            Sprite_Star[j].spriteName = "star_full";
        }
    }
	
}
