/*
 * Fills fourteen labels with localized story lines when the component starts, then applies the
 * text manager's font to each in a second pass. One label combines two lookups into two lines.
 */
using UnityEngine;

public class Story9_1 : MonoBehaviour {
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
    public UILabel		Label11;
    public UILabel		Label12;
    public UILabel		Label13;
    public UILabel		Label14;

    // Use this for initialization
    void Start ()
    {
        // All fourteen label fields and TextManager.instance must be set before Start runs, since
        // each is used directly with no null check.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_1");
        // Label2 reads the extra key _9_1_1_1, which shifts the rest: from Label3 to Label14 each
        // LabelN takes key N-1, so Label3 reads _9_1_2 and Label14 reads _9_1_13.
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_1_1");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_2");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_3");
        // The shared StoryPopup_Prologue10 entry, a line break and _9_1_4 in parentheses; with
        // lookups A and B the label shows A on one line and (B) under it.
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10") + "\n(" + HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_4") + ")";
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_5");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_6");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_7");
        Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_8");
        Label10.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_9");
        Label11.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_10");
        Label12.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_11");
        Label13.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_12");
        Label14.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_13");
            
        // Each of the fourteen fields needs a call here; adding a label means adding it both to
        // the text block above and to this list.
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
        HDTextLanguage.TextManager.instance.SetFont(Label11);
        HDTextLanguage.TextManager.instance.SetFont(Label12);
        HDTextLanguage.TextManager.instance.SetFont(Label13);
        HDTextLanguage.TextManager.instance.SetFont(Label14);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
