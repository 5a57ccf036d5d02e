/*
 * Fills eight labels with localized ending text when the component starts, then applies the text
 * manager's font to each.
 */
using UnityEngine;

public class ending_2 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    /// <summary>
    /// There is no Label5; after Label4 the fields go straight to Label6, which takes key
    /// StoryPopup_Ending2_3.
    /// </summary>
    public UILabel		Label6;
    public UILabel		Label7;
    public UILabel		Label8;
    public UILabel		Label9;
    

    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_2");
        // Label3 reads StoryPopup_Story3_1_3 and Label4 the shared StoryPopup_Prologue10 entry, so
        // edits to those entries reach this ending too.
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_3");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_4");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_5");
        Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_6");

        // Fonts are set in field order after all eight texts; the list skips Label5 to match the
        // fields.
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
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
