/*
 * Sets seven labels at start, five from localized ending keys and two from fixed punctuation,
 * setting each label's font right after its text.
 */
using UnityEngine;

public class ending_1 : MonoBehaviour {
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
        // Each SetFont call follows its own label's text assignment instead of running in a
        // separate pass after all texts.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_1");
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        // Fixed punctuation, not a lookup, so it does not change with GetText's output; Label6
        // below is handled the same way.
        Label2.text = "!!!";
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_2");
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_3");
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_4");
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        Label6.text = "!!?";
        HDTextLanguage.TextManager.instance.SetFont(Label6);
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_5");
        HDTextLanguage.TextManager.instance.SetFont(Label7);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
