/*
 * Loads nine labels at start, seven from localized keys and two from fixed text, then sets the
 * text manager's font on all nine.
 */
using UnityEngine;

public class Story7_2 : MonoBehaviour {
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
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_1");
        // Label2 and Label3 hold fixed ellipses rather than lookups, so they stay the same
        // whatever GetText returns; keys resume at _7_2_2 on Label4, and from there to Label9 each
        // key number is two below its label number.
        Label2.text = "...";
        Label3.text = "...";
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_2");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_3");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_4");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_5");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_6");
        Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_7");

        // Fonts go on all nine labels, the fixed-text ones too, after every text is set.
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
