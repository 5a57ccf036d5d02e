/*
 * Sets six labels in Start from the StoryPopup_Story1_* keys plus StoryPopup_Prologue10, then
 * applies SetFont to each.
 */
using UnityEngine;

public class Story3 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	// Use this for initialization
	void Start () {
		// The class is Story3 but its keys are the Story1_1 to Story1_5 set, with Prologue10
		// placed on Label3; a label left unassigned throws here and skips the rest of Start.
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_1");
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_2");
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_3");
		Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_4");
		Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_5");
		HDTextLanguage.TextManager.instance.SetFont(Label1);
		HDTextLanguage.TextManager.instance.SetFont(Label2);
		HDTextLanguage.TextManager.instance.SetFont(Label3);
		HDTextLanguage.TextManager.instance.SetFont(Label4);
		HDTextLanguage.TextManager.instance.SetFont(Label5);
		HDTextLanguage.TextManager.instance.SetFont(Label6);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
