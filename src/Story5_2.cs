/*
 * Fills seven labels with localized story lines at start, then sets the text manager's font on
 * each in a second pass.
 */
using UnityEngine;

public class Story5_2 : MonoBehaviour {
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
        // As in Story5_1, Label1 reads _5_2_2 and Label2 reads _5_2_1, so the field names do not
        // follow the key order.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_2_2");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_2_1");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_2_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_2_4");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_2_5");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_2_6");
        // Label7 shows the StoryPopup_Prologue10 entry as it is, with nothing appended, unlike
        // Story5_1, which adds a question mark.
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");  
            
        // Every label, Label7 included, gets the font after its text is set.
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
