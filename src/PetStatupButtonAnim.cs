/*
 * Animates a button's scale in response to press, release, click and drag messages, and repeats
 * the parent cell's upgrade action while the button is held. A press starts ButtonProcess, which
 * shrinks the button, and PressUpgrade, which fires repeated upgrades. A click switches the same
 * ButtonProcess loop to a grow-then-settle pulse. Each coroutine runs only while its flag stays
 * set.
 */
using UnityEngine;

public class PetStatupButtonAnim : MonoBehaviour
{
	private enum eButtonState
	{
		None,
		Press,
		DragOut,
		DragOver,
		Click,
		Max
	}

	private enum eFade
	{
		None,
		FadeIn,
		FadeOut
	}

	private eButtonState eState;

	private eFade eFadeState;

	private bool ButtonProcessFlag;

	private Transform buttonTransform;

	private float m_fAnimationTime;

	private float m_fBackupButtonSize;

	/// <summary>
	/// Number of ButtonProcess loops not yet ended; raised when one starts and lowered when its
	/// loop exits.
	/// </summary>
	private int Count;

	public PetCellObject parentObject;

	private bool PressUpgradeFlag;

	private void Start()
	{
		buttonTransform = gameObject.transform;
	}

	private void Update()
	{
	}

	private System.Collections.IEnumerator ButtonProcess()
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
				// Shrinks linearly to 0.93 over 0.05 s; at 0.025 s the percent is 0.5 and the
				// scale is 0.965.
				fSizePercent = m_fAnimationTime / 0.05f;
				fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;
				fSize = 1f - 0.07f * fSizePercent;
				buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
				if (m_fAnimationTime >= 0.05f)
				{
					buttonTransform.localScale = new Vector3(0.93f, 0.93f, 0f);
				}
				break;
			case eButtonState.DragOut:
				break;
			case eButtonState.Click:
				switch (eFadeState)
				{
				case eFade.FadeIn:
				{
					// Grows from the scale captured at click to 1.05 over 0.08 s; from 1.0 the gap
					// is 0.05, so at 0.04 s the scale is 1.025.
					float fGap = 1.05f - m_fBackupButtonSize;
					fSizePercent = m_fAnimationTime / 0.08f;
					fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;
					fSize = m_fBackupButtonSize + fGap * fSizePercent;
					buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
					if (m_fAnimationTime >= 0.08f)
					{
						buttonTransform.localScale = new Vector3(1.05f, 1.05f, 0f);
						eFadeState = eFade.FadeOut;
						m_fAnimationTime = 0f;
					}
					break;
				}
				case eFade.FadeOut:
					fSizePercent = m_fAnimationTime / 0.05f;
					fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;
					fSize = 1.05f - 0.05f * fSizePercent;
					buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
					if (m_fAnimationTime >= 0.05f)
					{
						buttonTransform.localScale = new Vector3(1f, 1f, 0f);
						eFadeState = eFade.None;
						m_fAnimationTime = 0f;
						ButtonProcessFlag = false;
						eState = eButtonState.None;
					}
					break;
				}
				break;
			}
			yield return null;
		}
		// Reached only after the loop next checks the flag and finds it false, so a release lowers
		// Count on a later frame, not at once.
		Count--;
		buttonTransform.localScale = new Vector3(1f, 1f, 0f);
		eFadeState = eFade.None;
		m_fAnimationTime = 0f;
		ButtonProcessFlag = false;
		eState = eButtonState.None;
	}

	private void OnPress(bool isPressed)
	{
		PressUpgradeFlag = isPressed;
		if (isPressed && eState == eButtonState.None)
		{
			m_fAnimationTime = 0f;
			ButtonProcessFlag = true;
			StartCoroutine(ButtonProcess());
			Count++;
			eState = eButtonState.Press;
			if (isPressed)
			{
				StartCoroutine(PressUpgrade());
			}
		}
		else if (!isPressed)
		{
			buttonTransform.localScale = new Vector3(1f, 1f, 0f);
			eFadeState = eFade.None;
			m_fAnimationTime = 0f;
			ButtonProcessFlag = false;
			eState = eButtonState.None;
		}
	}

	private System.Collections.IEnumerator PressUpgrade()
	{
		float pressTime = 0f;
		float pressDelayTime = 0f;
		while (PressUpgradeFlag)
		{
			pressTime += RealTime.deltaTime;
			// Repeats begin after half a second of holding and then fire every 0.1 s, so the first
			// upgrade comes near 0.6 s.
			if (pressTime >= 0.5f)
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

	private void OnClick()
	{
		eState = eButtonState.Click;
		eFadeState = eFade.FadeIn;
		m_fAnimationTime = 0f;
		m_fBackupButtonSize = buttonTransform.localScale.x;
		// A release clears the flag, but the old loop still counts until it checks the flag again;
		// setting the flag here lets that loop play the pulse instead of starting a second one.
		if (!ButtonProcessFlag && Count == 0)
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

	private void OnDragOut()
	{
		eState = eButtonState.DragOut;
		m_fAnimationTime = 0f;
		buttonTransform.localScale = new Vector3(1f, 1f, 0f);
	}

	private void OnDragOver()
	{
		// Re-entering after a drag out restarts the shrink from full size, since OnDragOut reset
		// the scale to 1.
		if (eState == eButtonState.DragOut)
		{
			m_fAnimationTime = 0f;
			eState = eButtonState.Press;
		}
	}
}
