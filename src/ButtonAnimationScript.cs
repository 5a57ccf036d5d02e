/*
 * Animates this object's scale in response to press, click and drag messages. OnPress starts the
 * ButtonProcess coroutine, which each frame advances m_fAnimationTime and sets localScale from
 * eState. A press shrinks the button to 0.93 over 0.05 s. A click grows it from its current scale
 * to 1.05 over 0.08 s, then eases it back to 1.0 over 0.05 s and ends the loop. Release or the end
 * of the loop restores scale 1.0 and state None, and Count tracks live coroutines so OnClick
 * starts one only when none is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonAnimationScript : MonoBehaviour {

	private enum eFade
	{
		None,
		FadeIn,
		FadeOut
	}

	private enum eButtonState
	{
		None,
		Press,
		DragOut,
		DragOver,
		Click,
		Max
	}

	/// <summary>
	/// Also gates OnPress, which starts a coroutine only while this is None.
	/// </summary>
	private eButtonState eState = eButtonState.None;
	private eFade eFadeState = eFade.None;
	
	private bool ButtonProcessFlag = false;

	private Transform buttonTransform = null;

	private float m_fAnimationTime = 0.0f;
	private float m_fBackupButtonSize = 0.0f;

	//OBJオバー対策
	int Count = 0;

	// Use this for initialization
	void Start () {
		buttonTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator ButtonProcess ()
	{
		float fSizePercent = 0.0f;
		float fSize = 1.0f;

		while(ButtonProcessFlag)
		{

			// Advances by the unscaled frame time, as the loop yields once per frame.
			m_fAnimationTime += RealTime.deltaTime;

			switch(eState)
			{
			case eButtonState.Press:
				// Linear over 0.05 s; for example at 0.025 s the percent is 0.5, so the size is 1
				// - 0.035 = 0.965.
				fSizePercent = m_fAnimationTime / 0.05f;
				fSizePercent = fSizePercent >= 1.0f ? 1.0f : fSizePercent;
				fSize = 1.0f - (0.07f * fSizePercent);
				buttonTransform.localScale = new Vector3(fSize,fSize,0.0f);

				if(m_fAnimationTime >= 0.05f)
				{
					buttonTransform.localScale = new Vector3(0.93f,0.93f,0.0f);
				}
				break;

			case eButtonState.DragOut:
				//何もしない
				break;

			case eButtonState.Click:
				switch(eFadeState)
				{
				case eFade.FadeIn:
					// Grows from the scale captured in OnClick; from 0.93 the gap is 0.12, so at
					// 0.04 s the size is 0.99.
					float gab = 1.05f - m_fBackupButtonSize;
					fSizePercent = m_fAnimationTime / 0.08f;
					fSizePercent = fSizePercent >= 1.0f ? 1.0f : fSizePercent;
					fSize = m_fBackupButtonSize + (gab * fSizePercent);
					buttonTransform.localScale = new Vector3(fSize,fSize,0.0f);
					if(m_fAnimationTime >= 0.08f)
					{
						buttonTransform.localScale = new Vector3(1.05f,1.05f,0.0f);
						eFadeState = eFade.FadeOut;
						// Restarting the timer makes FadeOut measure its 0.05 s from zero.
						m_fAnimationTime = 0.0f;
					}
					break;

				case eFade.FadeOut:
					fSizePercent = m_fAnimationTime/0.05f;
					fSizePercent = fSizePercent >= 1.0f ? 1.0f : fSizePercent;
					fSize = 1.05f - (0.05f * fSizePercent);
					buttonTransform.localScale = new Vector3(fSize,fSize,0.0f);
	
					if(m_fAnimationTime >= 0.05f)
					{
						buttonTransform.localScale = new Vector3(1.0f,1.0f,0.0f);
						eFadeState = eFade.None;
						m_fAnimationTime = 0.0f;
						// Clearing the flag ends the while loop once the coroutine resumes after
						// the yield.
						ButtonProcessFlag = false;
						eState = eButtonState.None;
					}
					break;
				}
				break;
			}

			yield return null;
		}
		// Balances the increment made when this coroutine was started.
		Count--;

		//リセット
		buttonTransform.localScale = new Vector3(1.0f,1.0f,0.0f);
		eFadeState = eFade.None;
		m_fAnimationTime = 0.0f;
		ButtonProcessFlag = false;
		eState = eButtonState.None;
}

	void OnPress(bool isPressed)
	{
		if(isPressed &&(eState == eButtonState.None))
		{
			m_fAnimationTime = 0.0f;
			ButtonProcessFlag = true;
			StartCoroutine(ButtonProcess ());
			Count++;
			eState = eButtonState.Press;
		}
		else if(!isPressed)
		{
			// Release resets at once; the cleared flag makes a running coroutine exit on its next
			// pass.
			buttonTransform.localScale = new Vector3(1.0f,1.0f,0.0f);
			eFadeState = eFade.None;
			m_fAnimationTime = 0.0f;
			ButtonProcessFlag = false;
			eState = eButtonState.None;
		}
	}

	void OnClick()
	{
		eState = eButtonState.Click;
		eFadeState = eFade.FadeIn;
		m_fAnimationTime = 0.0f;
		// Starting point for the FadeIn growth.
		m_fBackupButtonSize = buttonTransform.localScale.x;

		// If a coroutine is still alive, for example after a release in the same frame, setting
		// the flag keeps it looping in Click state instead of starting a second one.
		if(!ButtonProcessFlag && (Count == 0))
		{
			ButtonProcessFlag = true;
			StartCoroutine(ButtonProcess());
			Count++;
		}
		else
		{
			ButtonProcessFlag = true;
		}
	}

	/// <summary>
	/// Restores full size; the DragOut case leaves the scale untouched.
	/// </summary>
	void OnDragOut()
	{
		eState = eButtonState.DragOut;
		m_fAnimationTime = 0.0f;
		buttonTransform.localScale = new Vector3(1.0f,1.0f,0.0f);
	}

	void OnDragOver()
	{
		// Re-entering resumes the press shrink from time zero.
		if(eState == eButtonState.DragOut)
		{
			m_fAnimationTime = 0.0f;
			eState = eButtonState.Press;
		}
	}
}
