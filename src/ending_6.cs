/*
 * Sets three labels to localized ending text at start, LabelN reading StoryPopup_Ending6_N, then
 * applies the text manager's font to each.
 */
using UnityEngine;

public class ending_6 : MonoBehaviour {
    public UILabel		Label1;
    public UILabel		Label2;
    public UILabel		Label3;
    

    // Use this for initialization
    void Start ()
    {
        // All three labels and TextManager.instance must exist before Start, since none is checked
        // for null.
        Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending6_1");
        Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending6_2");
        Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending6_3");
            
        HDTextLanguage.TextManager.instance.SetFont(Label1);
        HDTextLanguage.TextManager.instance.SetFont(Label2);
        HDTextLanguage.TextManager.instance.SetFont(Label3);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
