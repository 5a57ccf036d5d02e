/*
 * Sets five labels, one of them named Label3_1, to localized story lines at start and then applies
 * the font to each.
 */
using UnityEngine;

public class Story7_1 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    public UILabel		Label3_1;
    public UILabel		Label4;
    
    // Use this for initialization
    void Start ()
    {
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_2");
        // Label3 takes _7_1_4 while Label3_1 takes _7_1_3, so in key order Label3_1 comes before
        // Label3.
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_4");
        Label3_1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_3");
        Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_5");
            
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
        // Label3_1 needs its own SetFont call; any new label is only styled if added to this list
        // too.
        HDTextLanguage.TextManager.instance.SetFont(Label3_1);
        HDTextLanguage.TextManager.instance.SetFont(Label4);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
