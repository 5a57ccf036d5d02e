/*
 * Sets six labels in Start from StoryPopup_Story3_1_1 to _5 plus one shared key, then passes each
 * label to SetFont in declaration order.
 */
using UnityEngine;

public class Story3_1 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	// Use this for initialization
	void Start () {
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_1");
		// Label2 reuses StoryPopup_Story2_1_3, the key Story2_1 shows on its Label4, so editing
		// that string changes both popups.
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_3");
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_2");
		Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_3");
		Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_4");
		Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_5");
		// SetFont runs only after all texts are assigned; if any text line above throws, no label
		// here gets its font.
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
