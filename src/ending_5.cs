/*
 * Sets five labels to localized ending text at start, with LabelN reading StoryPopup_Ending5_N,
 * then applies the font to each.
 */
using UnityEngine;

public class ending_5 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    

    // Use this for initialization
    void Start ()
    {
        // Every label must be assigned and TextManager.instance available before Start runs, since
        // neither is checked for null.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_2");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_4");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_5");
            
        // Fonts are applied in a separate pass once all five texts are set.
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
