/*
 * Assigns text to six labels when the component starts and then applies the text manager's font to
 * each, in label order.
 */
using UnityEngine;

public class Story5 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;

    // Use this for initialization
    void Start ()
    {
        // All six labels and TextManager.instance are used with no null check, so each must be set
        // before Start runs.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("");
            
        // Font setup comes only after all six texts are in place.
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        HDTextLanguage.TextManager.instance.SetFont(Label6);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
