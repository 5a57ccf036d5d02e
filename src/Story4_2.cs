/*
 * Loads six labels at start, five from localized keys and one from a fixed string, then sets the
 * font on all six.
 */
using UnityEngine;

public class Story4_2 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;
    
    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_1");
        // Label2 takes the shared StoryPopup_Prologue10 entry, which several other popups in this
        // set also read, so editing it changes text beyond this one.
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        // A literal rather than a lookup, so it stays the same whatever GetText returns; the font
        // is still set on it below.
        Label3.text = "!?$%";
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_3");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_2");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_4");
            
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
