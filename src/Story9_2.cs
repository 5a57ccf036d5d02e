/*
 * Loads ten labels at start, nine from localized keys and one from fixed text, then sets the text
 * manager's font on all ten.
 */
using UnityEngine;

public class Story9_2 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;
    public UILabel		Label7;
    public UILabel		Label8;
    public UILabel		Label9;
    public UILabel		Label10;

    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_1");
        // Label2 shows the shared StoryPopup_Prologue10 entry, which other popups in this set also
        // read.
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        // Label3 and Label4 take _9_2_3 and _9_2_2, the reverse of key order, and Label8 and
        // Label9 do the same with _9_2_7 and _9_2_6.
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_2");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_4");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_5");
        // Fixed text instead of a lookup, so it stays the same whatever GetText returns; Label6
        // reads _9_2_5 and the next key, _9_2_6, goes to Label9.
        Label7.text = "...?";
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_7");
        Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_6");
        Label10.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_8");
            
        // Fonts are applied in field order once all ten texts are set.
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        HDTextLanguage.TextManager.instance.SetFont(Label6);
        HDTextLanguage.TextManager.instance.SetFont(Label7);
        HDTextLanguage.TextManager.instance.SetFont(Label8);
        HDTextLanguage.TextManager.instance.SetFont(Label9);
        HDTextLanguage.TextManager.instance.SetFont(Label10);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
