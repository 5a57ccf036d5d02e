/*
 * Sets five labels to localized story lines when the component starts, then gives each the text
 * manager's font.
 */
using UnityEngine;

public class Story4_1 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;

    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_2");
        // Label3 reads the same key as Label1, so both show identical text and editing that entry
        // changes both lines.
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_1");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_3");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_4");
            
        // Fonts are applied in a second pass, after every label already holds its text.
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
