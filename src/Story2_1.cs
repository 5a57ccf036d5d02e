/*
 * Fills six popup labels from StoryPopup_Story2_1_* keys in Start and then calls SetFont on each;
 * every label needs an Inspector reference or Start throws partway through.
 */
using UnityEngine;

public class Story2_1 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	
	// Use this for initialization
	void Start () {
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_1");
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_2");
		// Label2 and Label3 both read StoryPopup_Story2_1_2, so they show the same text; only five
		// distinct keys feed these six labels.
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_2");
		Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_3");
		Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_4");
		Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_5");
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
