/*
 * Fills six scene labels with localized story text once, when the component starts, then applies
 * the text manager's font to each.
 */
using UnityEngine;

public class Story4 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label4;
    public UILabel		Label5;
    public UILabel		Label6;
    
    // Use this for initialization
    void Start ()
    {
        // Every label field and TextManager.instance are used with no null check, so all must be
        // set before Start runs; Label1 takes key Story2_1 and Label2 takes Story1_5, so the order
        // here decides which line shows which entry.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_5");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_3");
        Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_4");
        Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_5");
            
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
        HDTextLanguage.TextManager.instance.SetFont(Label5);
        HDTextLanguage.TextManager.instance.SetFont(Label6);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
