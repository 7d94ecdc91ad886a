/*
 * At Start, fills three labels from the artipack mix array, truncating each value to an integer
 * and adding fixed bases.
 */
using UnityEngine;

public class PlayerAbil_Etc : MonoBehaviour {
    public UILabel[] Label_PAE;
	// Use this for initialization
	void Start () {
        SetUI();
	}

    private void SetUI()
    {
        float[] ArtipackMix = DataBaseScript.instance.DataGetArtipackMix();
        // Integer addition happens before string concatenation, so a value of 2.7 shows as 12%.
        Label_PAE[0].text = (int)ArtipackMix[3] + 10 + "%";
        Label_PAE[1].text = (int)ArtipackMix[4] + 50 + "%";
        // The array needs at least eight entries; a value of 3.9 shows as +3.
        Label_PAE[2].text = "+"+(int)ArtipackMix[7]+(""); 
    }
}
