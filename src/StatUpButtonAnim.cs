/*
 * Animates a button's scale in response to press, click and drag callbacks. A coroutine runs while
 * ButtonProcessFlag is true: it shrinks the button to 0.93 while pressed and, on click, grows it
 * from its current scale to 1.05 and then back to 1.0. When the coroutine ends, it resets all
 * state. Count tracks running animation coroutines, so OnClick starts a new one only when none is
 * running. A second coroutine, started on press, calls the parent cell's upgrade every 0.1s once
 * the press has lasted 0.5s, but only when the last played wave is at least 6.
 */
using UnityEngine;
using System.Collections;

public class StatUpButtonAnim : MonoBehaviour
{
	private enum eButtonState
	{
		None = 0,
		Press,
		DragOut,
		DragOver,
		Click,
		Max,
	}

	private enum eFade
	{
		None = 0,
		FadeIn,
		FadeOut
	}

	/// <summary>
	/// Selects the branch ButtonProcess runs each frame; None means idle, and OnPress starts a new
	/// animation only from None.
	/// </summary>
	private eButtonState eState = eButtonState.None;
	private eFade eFadeState = eFade.None;
	private bool ButtonProcessFlag = false;
	private Transform buttonTransform = null;

	private float m_fAnimationTime;
	
	private float m_fBackupButtonSize;

	/// <summary>
	/// Number of ButtonProcess coroutines still running; it goes up when one starts and down when
	/// one leaves its loop.
	/// </summary>
	private int Count = 0;

	/// <summary>
	/// Mirrors the press state and is the only stop condition for PressUpgrade.
	/// </summary>
	private bool PressUpgradeFlag = false;

	public CharacterCellObject parentObject;
	
	// Use this for initialization
	void Start()
	{
		buttonTransform = gameObject.transform;
	}

	// Update is called once per frame
	void Update()
	{
	}

	IEnumerator ButtonProcess()
	{
		float fSizePercent = 0f;
		float fSize = 1f;

		while (ButtonProcessFlag)
		{
			// Unscaled frame time, so the animation keeps its speed at any frame rate and while paused.
			m_fAnimationTime += RealTime.deltaTime;

			switch (eState)
			{
				case eButtonState.Press:
					{
						// Example: at 0.025s the percent is 0.5, giving scale 1 - 0.035 = 0.965;
						// from 0.05s on the scale stays at 0.93.
						fSizePercent = m_fAnimationTime / 0.05f;
						fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;

						fSize = 1f - ( 0.07f* fSizePercent );
						buttonTransform.localScale = new Vector3(fSize, fSize, 0.0f);

						if (m_fAnimationTime >= 0.05f)
						{
							buttonTransform.localScale = new Vector3(0.93f, 0.93f, 0.0f);
						}
					}
					break;

				case eButtonState.DragOut:
					{
					}
					break;

				case eButtonState.Click:
					{
						switch(eFadeState)
						{
							case eFade.FadeIn:
								// Growth starts from the scale saved in OnClick, so a click after
								// a full press goes from 0.93 to 1.05 over 0.08s.
								float gab = 1.05f - m_fBackupButtonSize;

								fSizePercent = m_fAnimationTime / 0.08f;
								fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;

								fSize = m_fBackupButtonSize + (gab* fSizePercent);
								buttonTransform.localScale =  new Vector3(fSize, fSize, 0.0f);

								if (m_fAnimationTime >= 0.08f )
								{
									buttonTransform.localScale = new Vector3(1.05f, 1.05f, 0.0f);
									// Resetting the timer here makes FadeOut measure its 0.05s
									// from the peak.
									eFadeState = eFade.FadeOut;
									m_fAnimationTime = 0f;
								}
								break;
							case eFade.FadeOut:
								fSizePercent = m_fAnimationTime / 0.05f;
								fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;
								
								fSize = 1.05f - (0.05f* fSizePercent);
								buttonTransform.localScale =  new Vector3(fSize, fSize, 0.0f);

								if ( m_fAnimationTime >= 0.05f )
								{
									buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
									eFadeState = eFade.None;
									m_fAnimationTime = 0f;
									// Clearing the flag ends the loop at its next check, after
									// which the shared reset below runs and Count drops.
									ButtonProcessFlag = false;
									eState = eButtonState.None;
								}
								break;
						}
					}
					break;
			}

			yield return null;
		}

		Count--;

		buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		eFadeState = eFade.None;
		m_fAnimationTime = 0f;
		ButtonProcessFlag = false;
		eState = eButtonState.None;
	}

	void OnPress(bool isPressed)
	{
		PressUpgradeFlag = isPressed;

		if (isPressed && eState == eButtonState.None)
		{
			m_fAnimationTime = 0.0f;
			ButtonProcessFlag = true;

			StartCoroutine(ButtonProcess());

			Count++;
			eState = eButtonState.Press;

			if( isPressed )
				StartCoroutine(PressUpgrade());
			// UI가 눌렸다.
		}
		else if (!isPressed)
		{
			// UI가 때어졌다.
			buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
			eFadeState = eFade.None;
			m_fAnimationTime = 0f;
			ButtonProcessFlag = false;
			eState = eButtonState.None;
		}
	}

	IEnumerator PressUpgrade()
	{
		float pressTime = 0f;
		float pressDelayTime = 0f;

		// Waves below 6 get no hold-to-repeat upgrade.
		if (DataManager.instance.m_nLastPlayWave < 6)
			yield break;

		while (PressUpgradeFlag)
		{
			// Counted in unscaled frame time, so the repeat comes every 0.1s at any frame rate.
			pressTime += RealTime.deltaTime;

			// Example: held for 0.7s, this gives about two upgrade calls, near 0.6s and 0.7s.
			if (pressTime >= 0.5f) //0.5초이상누르고있으면 업그레이드
			{
				pressDelayTime += RealTime.deltaTime;
				if (pressDelayTime >= 0.1f)
				{
					pressDelayTime = 0f;
						parentObject.UpgradeButtonClick();
				}
			}


			yield return null;
		}
	}

	void OnClick()
	{
		eState = eButtonState.Click;

		eFadeState = eFade.FadeIn;
		m_fAnimationTime = 0f;
		m_fBackupButtonSize = buttonTransform.localScale.x;
		
		// Starts a coroutine only when none is running; otherwise setting the flag lets the
		// existing one pick up the Click state.
		if(ButtonProcessFlag == false && Count == 0)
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
	
	void OnDragOut()
	{
		// The DragOut branch is empty, so the button stays at full size until OnDragOver returns
		// it to Press and restarts the shrink timer.
		eState = eButtonState.DragOut;
		m_fAnimationTime = 0.0f;
		buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
	}

	void OnDragOver()
	{
		if (eState == eButtonState.DragOut )
		{
			m_fAnimationTime = 0.0f;
			eState = eButtonState.Press;
		}
	}
}
