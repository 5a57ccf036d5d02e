/*
 * A toast popup that rises steadily and fades out, then destroys its own game object.
 * Initialization sets the inherited tween, panel and background fields and picks the toast
 * animation. Each update advances a timer and lifts the popup. The background stays visible for
 * one second and then fades over 0.3 seconds, and the text alpha follows it.
 */
using UnityEngine;

public class ToastPopup : HDPopup.PopupBase
{
	// UI Objects
	public UILabel TextLabel;

	float DeleteTime = 0;

	protected override void InitializePopup()
	{
		m_MeObject = this.gameObject;
		m_TweenPosition = this.GetComponentInChildren<TweenPosition>();
		m_TweenRotation = this.GetComponentInChildren<TweenRotation>();
		m_TweenScale = this.GetComponentInChildren<TweenScale>();
		m_TweenAlpha = this.GetComponentInChildren<TweenAlpha>();
		m_Panel = this.GetComponent<UIPanel>();

		BackgroundObject = this.transform.Find("BackgroundPanel").gameObject;

		//팝업 이동 애니메이션 설정
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Toast);
	}

	protected override void StartPopup(){}
	protected override void EnablePopup(){}
	protected override void DisablePopup(){}

	protected override void UpdatePopup()
	{
		DeleteTime += Time.fixedDeltaTime;

		this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + (40f * Time.fixedDeltaTime), this.transform.localPosition.z);
				

		// Scales the background alpha so that 0.733 gives the text full opacity.
		TextLabel.alpha = BackgroudnSprite.alpha / 0.733f;

		if(DeleteTime >= 1f)
		{
			// Example: a DeleteTime of 1.15 gives DetailTime 0.5, so the background alpha becomes
			// 0.3665.
			float DetailTime = (DeleteTime - 1f) / 0.3f;
			BackgroudnSprite.alpha = 0.733f - (0.733f * DetailTime);

			if(DetailTime >= 1f)
			{
				BackgroudnSprite.alpha = 0f;
				TextLabel.alpha = 0f;
				Destroy(this.gameObject);
			}
		}
	}

	protected override void LateUpdatePopup(){}
}
