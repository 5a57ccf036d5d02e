/*
 * Fills five story-popup labels in Start: four get text looked up by key through
 * HDTextLanguage.TextManager.instance.GetText, one gets a fixed string, and then each label is
 * passed to SetFont.
 */
using UnityEngine;

public class Story1 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	
	// Use this for initialization
	void Start () {
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue1");
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue2");
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue3");
		// Literal text, not looked up by key, so it stays the same in every language, yet it still
		// goes through SetFont below.
		Label4.text = "!!!";
		Label5.text= HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue4");
		HDTextLanguage.TextManager.instance.SetFont(Label1);
		HDTextLanguage.TextManager.instance.SetFont(Label2);
		HDTextLanguage.TextManager.instance.SetFont(Label3);
		HDTextLanguage.TextManager.instance.SetFont(Label4);
		HDTextLanguage.TextManager.instance.SetFont(Label5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
