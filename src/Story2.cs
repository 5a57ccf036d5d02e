/*
 * Loads six prologue text keys into labels in Start, then runs SetFont on each label in the same
 * order.
 */
using UnityEngine;

public class Story2 : MonoBehaviour {

	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	// Use this for initialization
	void Start () {
		Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue5");
		// Key order is not label order: Label2 shows Prologue7 and Label3 shows Prologue6, so
		// renumbering either the labels or the keys changes which line appears where.
		Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue7");
		Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue6");
		Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue8");
		Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue9");
		// StoryPopup_Prologue10 is the same key that Story3 and Story10_1 also read.
		Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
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
