/*
 * Sets eight labels to localized story lines when the component starts and then applies the text
 * manager's font to all eight.
 */
using UnityEngine;

public class Story6_1 : MonoBehaviour {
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
        // Each label field must be assigned before Start and TextManager.instance must exist,
        // since nothing here checks for null.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_2");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_4");
        // Label5 takes the shared StoryPopup_Prologue10 entry, so this scene's own keys resume at
        // _6_1_5 on Label6; key and label numbers line up only for Label1 to Label4.
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_5");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_6");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_7");
            
        // Fonts follow the texts, one call per label in field order.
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
