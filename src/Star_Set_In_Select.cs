/*
 * Resets every star sprite to empty, then fills the first StarNum, so 2 of 3 shows two full stars.
 */
using UnityEngine;

public class Star_Set_In_Select : MonoBehaviour {
	public UISprite[] Sprite_Star ;

	public void SetStar(int StarNum){
		for (int i = 0; i< Sprite_Star.Length; i++) {
			Sprite_Star[i].spriteName = "star_empty";
		}

		for (int i = 0; i < StarNum ; i++) {
			Sprite_Star[i].spriteName = "star_full";
		}
	}
}
