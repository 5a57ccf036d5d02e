/*
 * Fills eight popup labels in Start by looking up a key for each through
 * HDTextLanguage.TextManager.instance.GetText, then hands every label to SetFont. Each label must
 * be assigned in the Inspector; an unassigned one throws when its text is set, and the lines after
 * it in Start do not run.
 */
using UnityEngine;

public class Story10_1 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;
	
	// Use this for initialization
	void Start () {
		Label1.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story10_1_1");
		// Keys are shared with other story popups: StoryPopup_Prologue10 is used here for both
		// Label2 and Label4, and Label3 and Label7 read Story6_2_5 and Story2_2_1 keys.
		Label2.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		Label3.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_5");
		Label4.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		Label5.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story10_1_2");
		Label6.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story10_1_3");
		Label7.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_1");
		Label8.text =HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story10_1_4");
		HDTextLanguage.TextManager.instance.SetFont(Label1);
		HDTextLanguage.TextManager.instance.SetFont(Label2);
		HDTextLanguage.TextManager.instance.SetFont(Label3);
		HDTextLanguage.TextManager.instance.SetFont(Label4);
		HDTextLanguage.TextManager.instance.SetFont(Label5);
		HDTextLanguage.TextManager.instance.SetFont(Label6);
		HDTextLanguage.TextManager.instance.SetFont(Label7);
		HDTextLanguage.TextManager.instance.SetFont(Label8);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
