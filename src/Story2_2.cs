/*
 * Fills eight popup labels in Start: seven from keys StoryPopup_Story2_2_1 through _7 in order,
 * the eighth with a literal, and then hands all eight to SetFont.
 */
using UnityEngine;

public class Story2_2 : MonoBehaviour {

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
		// Each GetText call goes back through TextManager.instance rather than a cached reference.
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_1");
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_2");
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_3");
		Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_4");
		Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_5");
		Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_6");
		Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2_7");
		// Fixed text that bypasses GetText, so it reads the same in every language; it still goes
		// through SetFont like the others.
		Label8.text = "???";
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
