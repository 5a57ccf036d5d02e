/*
 * Animates a button's scale in response to press, click and drag events, and while the button is
 * held it repeatedly calls the parent cell's SkillUpgrade. OnPress starts the ButtonProcess
 * coroutine, which shrinks the button, and OnClick switches it to a grow-then-settle sequence.
 * Each coroutine keeps looping only while its shared flag stays true. Count tracks running
 * ButtonProcess coroutines, so OnClick starts a new one only when none is pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillUpButtonAnim : MonoBehaviour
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
    };
    
	// Members.
	private eButtonState eState = eButtonState.None;
    private eFade eFadeState = eFade.None;
    private bool ButtonProcessFlag = false;
	private Transform buttonTransform;
	private float m_fAnimationTime = 0.0f;
	private float m_fBackupButtonSize = 0.0f;
    private int Count = 0;

    private bool PressUpgradeFlag = false;

    public SkillCellObject parentObject = null;
	
	// Functions.
	private void Start ()
	{
		buttonTransform = this.gameObject.transform;
	}

    private void Update()
    {
        
    }

    /// <summary>
    /// Runs once per frame until ButtonProcessFlag is cleared, advancing m_fAnimationTime and
    /// applying the scale for the current state; on exit it decrements Count and resets scale and
    /// state.
    /// </summary>
    private IEnumerator ButtonProcess()
    {
        float fSizePercent = 0.0f;
        float fSize = 1.0f;

        while(ButtonProcessFlag)
        {
            m_fAnimationTime += RealTime.deltaTime;
            
            switch(eState)
            {
                case eButtonState.Press:
                    fSizePercent = m_fAnimationTime / 0.05f;
				    fSizePercent = (fSizePercent >= 1.0f) ? 1.0f : fSizePercent;
				    // Shrinks linearly from 1.0 to 0.93 over 0.05 s; e.g. at 0.025 s the percent
				    // is 0.5 and the size is 0.965.
				    fSize = 1.0f - (0.07f * fSizePercent);
				    buttonTransform.localScale = new Vector3(fSize, fSize, 0.0f);
                    
				    if (m_fAnimationTime >= 0.05f)
				    {
					    buttonTransform.localScale = new Vector3(.93f, .93f, 0.0f);
				    }        
                    break;

                case eButtonState.DragOut:

                    break;

                case eButtonState.Click:

                    switch(eFadeState)
                    {
                        case eFade.FadeIn:
                            
						    // Grows from the scale saved in OnClick to 1.05 over 0.08 s; starting
						    // from 0.93 the gap is 0.12, so at 0.04 s the size is 0.99.
						    float gab = 1.05f - m_fBackupButtonSize;
						    fSizePercent = m_fAnimationTime / 0.08f;
						    fSizePercent = (fSizePercent >= 1.0f) ? 1.0f : fSizePercent;
						    fSize = m_fBackupButtonSize + (gab * fSizePercent);
						    buttonTransform.localScale = new Vector3(fSize, fSize, 0.0f);

						    if (m_fAnimationTime >= 0.08f)
						    {
							    buttonTransform.localScale = new Vector3(1.05f, 1.05f, 0.0f);
							    eFadeState = eFade.FadeOut;
							    m_fAnimationTime = 0.0f;
						    }   

                            break;

                        case eFade.FadeOut:

						    // Settles from 1.05 back to 1.0 over 0.05 s, then clears the flag so
						    // the loop exits after this frame.
						    fSizePercent = m_fAnimationTime / 0.05f;
						    fSizePercent = (fSizePercent >= 1.0f) ? 1.0f : fSizePercent;
						    fSize = 1.05f - (0.05f * fSizePercent);
						    buttonTransform.localScale = new Vector3(fSize, fSize, 0.0f);

						    if (m_fAnimationTime >= 0.05f)
						    {
							    buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
							    eFadeState = eFade.None;
							    m_fAnimationTime = 0.0f;
                                ButtonProcessFlag = false;
                                eState = eButtonState.None;
						    } 

                            break;
                    }

                    break;
            }
            
            yield return null;
        }

        --Count;
		buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        eFadeState = eFade.None;
		m_fAnimationTime = 0.0f;
        ButtonProcessFlag = false;
        eState = eButtonState.None;
    }
	
	private void OnPress (bool isPressed)
	{
        PressUpgradeFlag = isPressed;

        // A press starts animation only when the state is idle, while a release always resets
        // scale and stops both ButtonProcess and PressUpgrade through their flags.
        if (isPressed == true && eState == eButtonState.None)
        {
            m_fAnimationTime = 0.0f;
            ButtonProcessFlag = true;
            StartCoroutine(ButtonProcess());
            ++Count;
            
            eState = eButtonState.Press;

            if (isPressed)
            {
                StartCoroutine(PressUpgrade());
            }
        }
        else
        if(isPressed == false)
        {
            buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            eFadeState = eFade.None;
            m_fAnimationTime = 0.0f;
            ButtonProcessFlag = false;
            eState = eButtonState.None;
        }
    }

    /// <summary>
    /// After 0.5 s of holding, calls SkillUpgrade every 0.2 s until release; e.g. a 1.0 s hold
    /// upgrades at about 0.7 s and 0.9 s.
    /// </summary>
    private IEnumerator PressUpgrade()
    {
        float pressTime = 0.0f;
        float pressDelayTime = 0.0f;
        
        while (PressUpgradeFlag)
        {
            pressTime += Time.deltaTime;

            if(pressTime >= 0.5f)
            {
                pressDelayTime +=  Time.deltaTime;

                if(pressDelayTime >= 0.2f)
                {
                    pressDelayTime = 0.0f;
                    parentObject.SkillUpgrade();
                }
            }
            yield return null;
        }
    }
	
	private void OnClick()
	{
		eState = eButtonState.Click;
		eFadeState = eFade.FadeIn;
		m_fAnimationTime = 0.0f;
		// Saving the current scale lets the click grow from wherever the press shrink left the
		// button.
		m_fBackupButtonSize = buttonTransform.localScale.x;

        // A release clears the flag, but the coroutine decrements Count only when it next resumes;
        // setting the flag again here revives that pending loop with the Click state instead of
        // starting a second one.
        if(ButtonProcessFlag == false && Count == 0)
        {
            ButtonProcessFlag = true;
            StartCoroutine(ButtonProcess());
            ++Count;
        }
        else
        {
            ButtonProcessFlag = true;
        }
	}
	
	private void OnDragOut()
	{
		// Restores full size at once; ButtonProcess keeps running but does nothing while in
		// DragOut.
		eState = eButtonState.DragOut;
		m_fAnimationTime = 0.0f;
		buttonTransform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
	}
	
	private void OnDragOver()
	{
		// Dragging back over the button restarts the press shrink from zero time.
		if (eState == eButtonState.DragOut)
		{
			m_fAnimationTime = 0.0f;
			eState = eButtonState.Press;
		}
	}
}
