using UnityEngine;

public class Label_Message_keyget : MonoBehaviour
{

    public UILabel Label_S;
    public UILabel Label_G;

    /// <summary>
    /// The array needs at least two elements.
    /// </summary>
    public void SetLabelMessage(int[] GetStringData)
    {
        Label_S.text = "+" + GetStringData[0];
        Label_G.text = "+" + GetStringData[1];
    }

    void Desob()
    {
        Destroy(this.gameObject);
    }

}
