/*
 * Fills seven labels with localized story lines at start and sets their font; the last label's
 * text is built by appending to a looked-up entry.
 */
using UnityEngine;

public class Story5_1 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;
    public UILabel		Label7;

    // Use this for initialization
    void Start ()
    {
        // Label1 and Label2 take keys _5_1_2 and _5_1_1, swapped against their names, so keep this
        // pairing when moving lines.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_2");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_1");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_4");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_5");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_6");
        // The question mark is appended after the looked-up text: if StoryPopup_Prologue10 yields
        // X, Label7 shows X?.
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10") + "?";  
            
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        HDTextLanguage.TextManager.instance.SetFont(Label6);
        HDTextLanguage.TextManager.instance.SetFont(Label7);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
