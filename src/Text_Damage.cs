/*
 * Shows the number received through SetDamage as floating text.
 */
using UnityEngine;

public class Text_Damage : MonoBehaviour {

	public TextMesh Label_Text;

	private void SetDamage(int i)
	{
		Label_Text.text = "" + i;
	}
}
