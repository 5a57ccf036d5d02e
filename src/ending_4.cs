/*
 * Fills seven labels with localized ending text when the component starts, then sets the text
 * manager's font on each.
 */
using UnityEngine;

public class ending_4 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    /// <summary>
    /// No Label4 field exists; Label5 follows Label3 and reads key Ending4_4, so from Label5 to
    /// Label8 each LabelN reads Ending4_(N-1).
    /// </summary>
    public UILabel		Label5;
    public UILabel		Label6;
    public UILabel		Label7;
    public UILabel		Label8;
    

    // Use this for initialization
    void Start ()
    {
        // Label1 to Label3 read Ending4_1 to Ending4_3, key number equal to label number.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_2");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_3");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_4");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_5");
        Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_6");
        Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_7");
            
        // Fonts follow all texts, and the list skips Label4, as there is no such field.
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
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
