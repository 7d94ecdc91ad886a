/*
 * Shows one randomly chosen localized tip when the object starts.
 */
using UnityEngine;

public class TipText : MonoBehaviour
{
    public UILabel Label_TipText;
    public int TipTextNumber;

    // Use this for initialization
    void Start()
    {
        
        // The integer overload of Random.Range excludes the maximum, so a TipTextNumber of 5 picks
        // an id from 1 to 4.
        int RandomText_Number = Random.Range(1, TipTextNumber);
  
        Label_TipText.text = DataTableManager.Instance.GetLanguageData(RandomText_Number);
    }
}
