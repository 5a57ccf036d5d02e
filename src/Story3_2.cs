/*
 * Fills ten labels in Start, mostly from StoryPopup_Story3_2_* keys, then passes all ten to
 * SetFont. Label2 shows two lookups joined, and StoryPopup_Story3_2_3 is read three times.
 */
using UnityEngine;

public class Story3_2 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label2_1;
	public UILabel Label2_2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;
	// Use this for initialization
	void Start () {
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_1");
		// Two lookups joined with "\n": with texts "A" and "B", Label2 shows A on one line and B
		// below it, while Label2_1 and Label2_2 each get the second text alone.
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_2")+"\n"+HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_3");
		Label2_1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_3");
		Label2_2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_3");
		// Label3 reuses StoryPopup_Story2_1_3, which Story2_1 and Story3_1 also read.
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_3");
		Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_4");
		Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_5");
		Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_6");
		Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_7");
		Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_8");
		HDTextLanguage.TextManager.instance.SetFont(Label1);
		HDTextLanguage.TextManager.instance.SetFont(Label2);
		// Label2_1 and Label2_2 are declared between Label2 and Label3, and their SetFont calls
		// keep that order.
		HDTextLanguage.TextManager.instance.SetFont(Label2_1);
		HDTextLanguage.TextManager.instance.SetFont(Label2_2);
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
