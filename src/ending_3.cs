/*
 * Sets eight labels to localized ending text at start and then applies the text manager's font to
 * all eight.
 */
using UnityEngine;

public class ending_3 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;
    public UILabel		Label7;
    public UILabel		Label8;

    // Use this for initialization
    void Start ()
    {
        // Label1 takes the shared StoryPopup_Prologue10 entry, so the ending's own keys start on
        // Label2: each LabelN from 2 to 8 reads Ending3_(N-1), e.g. Label8 reads
        // StoryPopup_Ending3_7.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_1");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_2");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_3");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_4");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_5");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_6");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_7");
            
        // All eight fields and TextManager.instance must be set before Start, as none is checked
        // for null before use; fonts are set only after every text.
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        HDTextLanguage.TextManager.instance.SetFont(Label6);
        HDTextLanguage.TextManager.instance.SetFont(Label7);
        HDTextLanguage.TextManager.instance.SetFont(Label8);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
