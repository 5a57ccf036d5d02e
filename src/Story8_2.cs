/*
 * Loads nine labels at start, mostly from localized keys, with one fixed string and one label
 * built from two lookups, then sets the font on all nine.
 */
using UnityEngine;

public class Story8_2 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;
    public UILabel		Label7;
    public UILabel		Label8;
    public UILabel		Label9;

    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_2");
        // Label3, Label4 and Label5 all start from the shared StoryPopup_Prologue10 entry.
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        // Builds two lines: the shared entry, a line break, then the scene entry in parentheses;
        // if the lookups give A and B, Label5 shows A with (B) on the line under it.
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10") + "\n(" +HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_3") + ")";
        // Fixed English text, not a lookup, so it is the same whatever language GetText serves.
        Label6.text = "What?";
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_4");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_5");
        Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_6");
            
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        HDTextLanguage.TextManager.instance.SetFont(Label6);
        HDTextLanguage.TextManager.instance.SetFont(Label7);
        HDTextLanguage.TextManager.instance.SetFont(Label8);
        HDTextLanguage.TextManager.instance.SetFont(Label9);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
