/*
 * Fills nine labels with localized story lines when the component starts, then applies the text
 * manager's font to each.
 */
using UnityEngine;

public class Story8_1 : MonoBehaviour {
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
        // Key suffix matches label number here, Label1 through Label9 to _8_1_1 through _8_1_9;
        // every field and TextManager.instance must be set before Start, as none is checked for
        // null.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_2");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_4");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_5");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_6");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_7");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_8");
        Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_9");
            
        // This pass must list every field assigned above; a label left out is not given the font
        // by this component.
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
