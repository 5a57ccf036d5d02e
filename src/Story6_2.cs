/*
 * Fills five labels with localized story lines at start and sets each one's font afterwards.
 */
using UnityEngine;

public class Story6_2 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;

    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_2");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_3");
        // Label4 reads _6_2_5 and Label5 reads _6_2_6; no _6_2_4 entry is read here, so showing
        // that line would need another label field.
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_5");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_6");
            
        // All five fonts are set once, after the texts.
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
