/*
 * Sets up a one-message popup when it initialises. It uses its own object and UIPanel and the
 * Scale2 appear animation, takes the OK caption and both label fonts from the text manager, and
 * wires the OK button to ClosePopup.
 */
using UnityEngine;

namespace HDPopup
{
	/// <summary>
	/// One-message popup made by PopupManager.CreateTextPopup; its OK button closes it.
	/// </summary>
	public class TextPopup : PopupBase
	{
		public UILabel TextLabel;
		public UILabel OkLabel;
		public UIButton OkButton;

		protected override void InitializePopup()
		{
			m_MeObject = gameObject;
			m_Panel = GetComponent<UIPanel>();
			SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
			OkLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Okay");
			HDTextLanguage.TextManager.instance.SetFont(OkLabel);
			HDTextLanguage.TextManager.instance.SetFont(TextLabel);
			OkButton.onClick.Add(new EventDelegate(ClosePopup));
		}

		/// <summary>
		/// The remaining lifecycle hooks are empty because the popup has no per-frame or
		/// enable-time work.
		/// </summary>
		protected override void StartPopup() {}
		protected override void EnablePopup() {}
		protected override void DisablePopup() {}
		protected override void UpdatePopup() {}
		protected override void LateUpdatePopup() {}
	}
}
