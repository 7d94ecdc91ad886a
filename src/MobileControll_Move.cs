/*
 * Turns touches on two drawn on-screen arrow squares into PlayerMoveScript right, left or stop
 * calls each frame, while auto move is off and the game state is 0.
 */
using UnityEngine;

public class MobileControll_Move : MonoBehaviour
{
	Rect rectright;
	Rect rectleft;
	public Texture2D IMG_RIGHT;
	public Texture2D IMG_LEFT;
	bool ontouch;

	public int state ;


	void Start(){
		state = 0;
		// Each square is 0.7 of half the screen wide. On 1080 by 1920 that is 378 pixels, with the
		// right square starting at x 540 and the left at 162, both from y 1392.
		float tmpU_X = Screen.width/2*0.7f;
		float tmpD_X = Screen.width/2 - tmpU_X;

		rectright = new Rect(Screen.width/2, (int)(Screen.height/40f*29f), tmpU_X, tmpU_X);
		rectleft = new Rect(tmpD_X, (int)(Screen.height/40f*29f), tmpU_X, tmpU_X);

		ontouch = false;
	}

	void Update(){
		if (PlayerMoveScript.instance.AutoMove == false && GameScript.Game_State==0) {
						InPutMove ();
						switch (state) {
						case 0:
								PlayerMoveScript.instance.moveout ();
								break;
						case 1:
								PlayerMoveScript.instance.rightmove ();
								break;
						case 2:
								PlayerMoveScript.instance.leftmove ();
								break;
						}
				} 
	}

	void InPutMove(){
		if (Input.GetMouseButtonDown (0)) {
			ontouch = true;
				}

		if (Input.GetMouseButtonUp (0)) {
			ontouch = false;
				}
		
		// Mouse y is flipped because these Rects are in GUI coordinates, measured from the top.
		if(rectright.Contains(new Vector2(Input.mousePosition.x,(Screen.height-Input.mousePosition.y))) && ontouch ==true){
			state = 1;
			
		}else if(rectleft.Contains(new Vector2(Input.mousePosition.x,(Screen.height-Input.mousePosition.y))) && ontouch ==true){
			state = 2;	
		}else{
			state = 0;
		}
	}


	void OnGUI(){
		if (PlayerMoveScript.instance.AutoMove == false && GameScript.Game_State==0) {
				GUI.DrawTexture (rectright, IMG_RIGHT);
				GUI.DrawTexture (rectleft, IMG_LEFT);
				}
	}
}
