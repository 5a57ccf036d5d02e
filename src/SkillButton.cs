/*
 * Drives one skill button on an NGUI HUD: a press fires the skill picked by m_nSkillIndex, then
 * the button shows the buff time and cooldown as a shrinking fill and an mm:ss label. UseSkill and
 * InitUseSkill start coroutines that move m_eSkillCollTimeState and the saved
 * DataManager.vSkillUsedInfo entry through Using, CoolTimeWait and NotUse. Each frame, Update
 * reads m_fCoolTime and m_fNowCoolTime to draw the overlay and writes the seconds left back as
 * nWaitTime, which InitUseSkill later reads to rebuild a run. SkillReset and the shared ResetFlag
 * let the run coroutines end early, and SuperAttack arms a DataManager callback instead of a
 * timer. All timers scale by DataManager.GameSpeed.
 */
using HDSound;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using HDTextLanguage;
using UnityEngine;

public class SkillButton : MonoBehaviour
{
    public UILabel SkillNameLabel;
    /// <summary>
    /// SkillCoolTimeSprite is the overlay whose fillAmount UseSkill reads: any value above zero
    /// makes a press do nothing, so each path that ends a run brings it back to 0.
    /// </summary>
    public UISprite SkillCoolTimeSprite;
    public UISprite SkillButtonSprite;
    public UILabel SkillButtonLockLabel;
    public UISprite SkillButtonShadow;
    public UILabel SkillCoolTimeLabel;

    /// <summary>
    /// Length in scaled seconds of the phase being drawn: the buff duration while SkillUsing, the
    /// cooldown while SkillWaiting. Update divides by it to get the fill.
    /// </summary>
    private float m_fCoolTime = 1f;
    /// <summary>
    /// Scaled seconds gone in the drawn phase; Update adds to it each frame and clamps it at
    /// m_fCoolTime.
    /// </summary>
    private float m_fNowCoolTime;
    /// <summary>
    /// Localized prefix put before the mm:ss text; the coroutines swap it between the use and
    /// cooldown texts as a run changes phase.
    /// </summary>
    private String CoolTimeText;
    /// <summary>
    /// While true, a resumed wait loop in ShootSkill or ShootSkillAfterCoolTime falls through every
    /// remaining phase in the same frame, ending with the End state and NotUse saved.
    /// </summary>
    private bool ResetFlag = false;
    /// <summary>
    /// Minutes and seconds, each padded to two digits: 65 s left gives "01:05".
    /// </summary>
    private string format = "{0:d2}:{1:d2}";
    /// <summary>
    /// Index into DataManager's m_vHeroSkillData and vSkillUsedInfo, and also cast to
    /// DefineEnum.SkillType to pick the skill, so a button's index has to match that enum's order.
    /// </summary>
    public int m_nSkillIndex = 0;

    /// <summary>
    /// Drives Update: SkillUsing and SkillWaiting animate the overlay, End clears it once and drops
    /// back to None, and None and SkillAllWays leave it as it is.
    /// </summary>
    public DefineEnum.SkillCollTimeType m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.None;

    /// <summary>
    /// Starts with an empty overlay so UseSkill accepts a press, and applies the language font to
    /// the three labels. Reset and StopSkill run it again and rely on the zeroed fill to free the
    /// button.
    /// </summary>
    void Awake()
    {
        SkillCoolTimeSprite.fillAmount = 0f;

        HDTextLanguage.TextManager.instance.SetFont(SkillNameLabel);
        HDTextLanguage.TextManager.instance.SetFont(SkillButtonLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(SkillCoolTimeLabel);
    }

    /// <summary>
    /// SkillUsing and SkillWaiting do the same per-frame work; only the coroutines tell the phases
    /// apart, through the fill direction and text they set.
    /// </summary>
    void Update()
    {
        switch (m_eSkillCollTimeState)
        {
            case DefineEnum.SkillCollTimeType.None:
                break;
            case DefineEnum.SkillCollTimeType.SkillUsing:
                // With m_fCoolTime 10 and 2.5 scaled seconds gone, the fill is 1 - 2.5/10 = 0.75;
                // at GameSpeed 2 each real second adds two.
                m_fNowCoolTime += Time.deltaTime * DataManager.instance.GameSpeed;
                SkillCoolTimeSprite.fillAmount = 1f - (m_fNowCoolTime / m_fCoolTime);
                // Clamping keeps the TimeSpan below from going negative on the last frames before
                // the coroutine moves to its next state.
                if(m_fCoolTime <= m_fNowCoolTime)
                {
                    m_fNowCoolTime = m_fCoolTime;
                }
                
                // TimeSpan.Minutes and Seconds are components, not totals: 7.5 s left shows
                // "00:07", and 3725 s shows "02:05" because the hour is dropped.
                TimeSpan t1 = TimeSpan.FromSeconds(m_fCoolTime) - TimeSpan.FromSeconds(m_fNowCoolTime);
                SkillCoolTimeLabel.text = CoolTimeText +
                                          string.Format(format, t1.Minutes, t1.Seconds);

                // The whole seconds left, truncated (7.5 gives 7), are written back every frame so
                // InitUseSkill can resume the run from them.
                DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime = (int)t1.TotalSeconds;
                
                break;

            case DefineEnum.SkillCollTimeType.SkillWaiting:
                // Same count as SkillUsing; here m_fCoolTime holds the cooldown length the
                // coroutine or UseSkill set, so the label counts the cooldown down.
                m_fNowCoolTime += Time.deltaTime * DataManager.instance.GameSpeed;
                SkillCoolTimeSprite.fillAmount = 1f - (m_fNowCoolTime / m_fCoolTime);
                if (m_fCoolTime <= m_fNowCoolTime)
                {
                    m_fNowCoolTime = m_fCoolTime;
                }

                TimeSpan t2 = TimeSpan.FromSeconds(m_fCoolTime) - TimeSpan.FromSeconds(m_fNowCoolTime);
                SkillCoolTimeLabel.text = CoolTimeText +
                                          string.Format(format, t2.Minutes, t2.Seconds);

                DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime = (int)t2.TotalSeconds;
                break;
            case DefineEnum.SkillCollTimeType.SkillAllWays:
                
                break;

            // Reached when a run coroutine finishes; clears timer, label and fill in one frame,
            // and going back to None makes isComplete true and, with the zero fill, lets UseSkill
            // fire again.
            case DefineEnum.SkillCollTimeType.End:
                m_fNowCoolTime = 0f;
                SkillCoolTimeLabel.gameObject.SetActive(false);
                SkillCoolTimeSprite.fillAmount = 0f;

                m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.None;
                break;
        }

     
    }

    /// <summary>
    /// Fires the skill for m_nSkillIndex if its overlay is empty and DataManager marks it unlocked.
    /// Timed buffs start ShootSkillAfterCoolTime with their duration and then cooldown, the area
    /// skills start ShootSkill with the cooldown only, and SuperAttack arms a callback. m_fCoolTime
    /// is set after StartCoroutine: the coroutine's opening steps run at once up to its first
    /// yield, but Update only reads m_fCoolTime on a later frame.
    /// </summary>
    public void UseSkill()
    {
        // A fill above zero means a run, or an armed SuperAttack, is still shown, so the press is
        // ignored.
        if (SkillCoolTimeSprite.fillAmount > 0)
            return;

        m_fNowCoolTime = 0f;

        if (!DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUnlockStateFlag)
        {
            return;
        }

        // Cleared before any coroutine starts, so a SkillReset from an earlier run does not end
        // this one at its first loop check.
        ResetFlag = false;

        // These two calls run for every unlocked press that gets past the fill check, before the
        // switch decides whether the skill fires.
        DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.SkillUse);
        DataManager.instance.FairyTipTimeReset(DefineEnum.FairyTipType.SkillUse);

        // An index with no case here fires nothing but still reaches the hide-flag effect at the
        // end.
        switch ((DefineEnum.SkillType)m_nSkillIndex)
        {
            case DefineEnum.SkillType.AttackUp:
                // The buff lasts CommonHeader's SkillAttackUpTime, then the cooldown
                // nSkillCoolTime follows; m_fCoolTime takes the buff length so Update's SkillUsing
                // count matches the first phase.
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, CommonHeader.GetInstance().SkillAttackUpTime, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = CommonHeader.GetInstance().SkillAttackUpTime;

                // The effect gets the first hero's transform as both of its arguments.
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAttackUp, DataManager.instance.HeroManager[0].transform, DataManager.instance.HeroManager[0].transform);
                HDSound.SoundManager.instance.PlaySound(eSound.SFX_Boost_01,false,0.6f);
                break;

            // No timer starts: a full fill and the use text hold the button busy, and
            // SuperAttackSkillUse is added to DataManager's SuperAttackSkillCallback to start the
            // cooldown when DataManager calls it. UseWait is saved so InitUseSkill can arm it
            // again. m_eSkillCollTimeState is not changed here, so Update does not move the full
            // fill.
            case DefineEnum.SkillType.SuperAttack:
                DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUseFlag = true;
                SkillCoolTimeSprite.fillAmount = 1;
                CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText2");
                SkillCoolTimeLabel.gameObject.SetActive(true);
                SkillCoolTimeLabel.text = CoolTimeText;
                DataManager.SuperAttackSkillDelegate sds = new DataManager.SuperAttackSkillDelegate(SuperAttackSkillUse);
                DataManager.instance.SuperAttackSkillCallback += sds;
                DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.UseWait;
                break;

            // For this and the next three buffs, fSkillAbility is the buff duration passed to
            // ShootSkillAfterCoolTime and shown by Update, with nSkillCoolTime as the cooldown
            // after it.
            case DefineEnum.SkillType.AttackSpeedUp:
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAttackSpeed, DataManager.instance.HeroManager[0].transform, DataManager.instance.HeroManager[0].transform);
                HDSound.SoundManager.instance.PlaySound(eSound.SFX_Boost_01,false,0.6f);
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility;
                break;

            case DefineEnum.SkillType.HeroDefUp:
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillDefenceUp, DataManager.instance.HeroManager[0].transform, DataManager.instance.HeroManager[0].transform);
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility;
                 HDSound.SoundManager.instance.PlaySound(eSound.SFX_Boost_01, false, 0.6f);
                break;

            case DefineEnum.SkillType.CriticalUp:
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillCriticalUp, DataManager.instance.HeroManager[0].transform, DataManager.instance.HeroManager[0].transform);
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility;
                HDSound.SoundManager.instance.PlaySound(eSound.SFX_Buff_02, false, 0.6f);
                break;

            case DefineEnum.SkillType.CriticalPercentUp:
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillCriticalPercentUp, DataManager.instance.HeroManager[0].transform, DataManager.instance.HeroManager[0].transform);
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility;
                HDSound.SoundManager.instance.PlaySound(eSound.SFX_Charge_02, false, 0.6f);
                break;

            // With auto skill on, the blast fires only when isPossibleAllMonsterAttackInScreen
            // allows; with it off, a press always fires. Otherwise the method returns with no
            // cooldown, so the fill stays 0 and a later call may try again.
            case DefineEnum.SkillType.AreaOfEffectAttack:
                {
                    if (DataManager.instance.AutoSkillCheckFlag && DataManager.instance.isPossibleAllMonsterAttackInScreen())
                    {
                        // ShootSkill runs only the cooldown; the damage is dealt at once by
                        // AttackAllMonsterInScreen, with AreaAttackEffect and a camera shake
                        // played alongside.
                        StartCoroutine(ShootSkill(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));

                        DataManager.instance.AttackAllMonsterInScreen();
                        // m_fCoolTime is the cooldown here since ShootSkill has no buff phase;
                        // Update shows it in SkillWaiting.
                        m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime;
                        StartCoroutine(AreaAttackEffect());
                        StartCoroutine(DataManager.instance.CameraShake(0.2f, 0.05f));
                    }
                    else if (!DataManager.instance.AutoSkillCheckFlag)
                    {
                        StartCoroutine(ShootSkill(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));

                        DataManager.instance.AttackAllMonsterInScreen();
                        m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime;
                        StartCoroutine(AreaAttackEffect());
                        StartCoroutine(DataManager.instance.CameraShake(0.2f, 0.05f));
                    }
                    else
                        return;
                }

                break;

            // Same gate as the area attack, but only FreezeAllMonsterInScreen is called, with no
            // effect coroutine or shake.
            case DefineEnum.SkillType.AreaOfEffectFreeze:
                {
                    if (DataManager.instance.AutoSkillCheckFlag && DataManager.instance.isPossibleAllMonsterAttackInScreen())
                    {
                        StartCoroutine(ShootSkill(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));

                        DataManager.instance.FreezeAllMonsterInScreen();
                        m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime;
                    }
                    else if (!DataManager.instance.AutoSkillCheckFlag)
                    {
                        StartCoroutine(ShootSkill(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));

                        DataManager.instance.FreezeAllMonsterInScreen();
                        m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime;
                    }
                    else
                        return;
                }

                break;

            // The effect is placed at the AttackerFairy's local position raised by 0.1 on y, with
            // z set to 0; the buff length comes from CommonHeader's IamJustAngryAlltheTime.
            case DefineEnum.SkillType.SwordisAngry:
                Vector3 FairyPosition = new Vector3(DataManager.instance.GM.AttackerFairy.transform.localPosition.x, DataManager.instance.GM.AttackerFairy.transform.localPosition.y + 0.1f , 0);
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAngryFairy, FairyPosition);
                HDSound.SoundManager.instance.PlaySound(eSound.SFX_Buff_03, false, 0.6f);
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, CommonHeader.GetInstance().IamJustAngryAlltheTime, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = CommonHeader.GetInstance().IamJustAngryAlltheTime;
                break;

            // Same pattern at the first hero's local position; the buff length comes from
            // CommonHeader's IamJustHungryAlltheTime.
            case DefineEnum.SkillType.GoldUp:
                Vector3 HeroPosition = new Vector3(DataManager.instance.HeroManager[0].transform.localPosition.x , DataManager.instance.HeroManager[0].transform.localPosition.y + 0.1f, 0);
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillGoldGetUp, HeroPosition);
                StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, CommonHeader.GetInstance().IamJustHungryAlltheTime, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                m_fCoolTime = CommonHeader.GetInstance().IamJustHungryAlltheTime;
                
                break;
        }

        // Only reached when no case returned early; plays a UI effect on the button while
        // DataManager's m_bHideFlag is set.
        if (DataManager.instance.m_bHideFlag)
        {
            EffectManager.instance.UIEffect(DefineEnum.EffectType.SkillUseButtonEffect, SkillButtonSprite.transform);
        }
    }

    /// <summary>
    /// Plays eight explosions with sound at fixed points given in user coordinates and turned into
    /// scene positions by Util.UserToUnityPosition. The timer resets after each blast, so at most
    /// one fires per frame: at 60 frames per second and GameSpeed 1, 0.0167 s per frame passes 0.02
    /// on every second frame, so the eight take about sixteen frames.
    /// </summary>
    IEnumerator AreaAttackEffect()
    {
        int count = 0;
        float time = 0;
        while (true)
        {
            time += Time.deltaTime * DataManager.instance.GameSpeed;
            
            {
                // 0.02 scaled seconds is the gap between blasts; with a high GameSpeed one frame
                // may already pass it, giving one blast per frame.
                if (time > 0.02f)
                {
                    // The count picks the position; cases 2 and 7 use the same point.
                    switch (count)
                    {
                        case 0:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(300, 980, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                        case 1:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack,Util.instance.UserToUnityPosition( new Vector3(500, 980, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                        case 2:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(360, 980, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                            
                        case 3:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(300, 900, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                        case 4:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(500, 900, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                            
                        case 5:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(250, 1050, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                        case 6:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(500, 1050, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                        case 7:
                            EffectManager.instance.PlayEffect(DefineEnum.EffectType.SkillAreaOfEffectAttack, Util.instance.UserToUnityPosition(new Vector3(360, 980, 90)));
                            HDSound.SoundManager.instance.PlaySound(eSound.SFX_Explode_10, false, 0.6f);
                            break;
                    }
                    time = 0;
                    count++;
                    // This break leaves the while loop, not the switch, ending the coroutine after
                    // the eighth blast.
                    if (count == 8)
                        break;

                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Rebuilds a run from the saved vSkillUsedInfo entry. CoolTimeWait restarts the cooldown with
    /// the saved seconds left, passing a buff length of 0; Using replays the rest of the buff and
    /// then a full cooldown; a SuperAttack in UseWait is armed again. Each case then sets
    /// m_fCoolTime to the first phase's length for Update.
    /// </summary>
    public void InitUseSkill()
    {
        // The tip timer is reset even when nothing is restored.
        DataManager.instance.FairyTipTimeReset(DefineEnum.FairyTipType.SkillUse);

        // NotUse means no run was saved, so the button stays idle.
        if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == DefineEnum.SkillUseDataSaveState.NotUse)
            return;

        // Read before the switch: the coroutines started below save Using at once.
        bool bUsing = DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == DefineEnum.SkillUseDataSaveState.Using;
        switch ((DefineEnum.SkillType)m_nSkillIndex)
        {
            case DefineEnum.SkillType.AttackUp:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                    DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    // A buff length of 0 still runs the first loop once, since 0 >= 0, so the
                    // cooldown phase starts one frame later, with m_fCoolTime then replaced by the
                    // saved seconds.
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, 0, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                else if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                         DefineEnum.SkillUseDataSaveState.Using)
                {
                    // In the Using state nWaitTime holds the buff seconds left, so the buff
                    // resumes for that long and the full cooldown follows.
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                }
                // With the bUsing step after the switch: SkillAttackUpTime 30 and 12 s saved give
                // m_fNowCoolTime 18, a fill of 1 - 18/30 = 0.4 and the label 00:12.
                m_fCoolTime = CommonHeader.GetInstance().SkillAttackUpTime;
                break;

            case DefineEnum.SkillType.SuperAttack:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                    DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    // The saved cooldown seconds go straight to SuperSkillUseWaitTime, which takes
                    // them as its whole length.
                    StartCoroutine(SuperSkillUseWaitTime(m_nSkillIndex, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                else if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                         DefineEnum.SkillUseDataSaveState.UseWait)
                {
                    // Repeats UseSkill's arming steps and registers the callback; the saved state
                    // is already UseWait.
                    DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUseFlag = true;
                    SkillCoolTimeSprite.fillAmount = 1;
                    CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText2");
                    SkillCoolTimeLabel.gameObject.SetActive(true);
                    SkillCoolTimeLabel.text = CoolTimeText;
                    DataManager.SuperAttackSkillDelegate sds = new DataManager.SuperAttackSkillDelegate(SuperAttackSkillUse);
                    DataManager.instance.SuperAttackSkillCallback += sds;
                }
                break;

            // These four buffs share one restore path since UseSkill drives each with
            // fSkillAbility as the duration.
            case DefineEnum.SkillType.AttackSpeedUp:
            case DefineEnum.SkillType.HeroDefUp:
            case DefineEnum.SkillType.CriticalUp:
            case DefineEnum.SkillType.CriticalPercentUp:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                    DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, 0, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                else if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                         DefineEnum.SkillUseDataSaveState.Using)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                }
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].fSkillAbility;
                break;

            // Only CoolTimeWait is restored: ShootSkill saves no Using state, so these skills have
            // no buff to resume.
            case DefineEnum.SkillType.AreaOfEffectAttack:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                         DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, 0, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                // Holds the full cooldown until ShootSkillAfterCoolTime replaces it with the saved
                // seconds a frame later.
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime;
                break;

            // Same restore path as the area attack.
            case DefineEnum.SkillType.AreaOfEffectFreeze:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState ==
                         DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, 0, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                m_fCoolTime = DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime;
                break;

            // Same two cases as the buffs, with the length from IamJustAngryAlltheTime.
            case DefineEnum.SkillType.SwordisAngry:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, 0, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                else if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == DefineEnum.SkillUseDataSaveState.Using)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                }

                m_fCoolTime = CommonHeader.GetInstance().IamJustAngryAlltheTime;
                break;

            case DefineEnum.SkillType.GoldUp:
                if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == DefineEnum.SkillUseDataSaveState.CoolTimeWait)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, 0, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime));
                }
                else if (DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == DefineEnum.SkillUseDataSaveState.Using)
                {
                    StartCoroutine(ShootSkillAfterCoolTime(m_nSkillIndex, DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime,DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
                }

                m_fCoolTime = CommonHeader.GetInstance().IamJustHungryAlltheTime;
                break;
        }

        
        // A restored running skill goes on with the fill and time left, not from full.
        if (bUsing)
            m_fNowCoolTime = m_fCoolTime - DataManager.instance.vSkillUsedInfo[m_nSkillIndex].nWaitTime;
    }

    /// <summary>
    /// Cooldown-only run used by the area skills. The save state goes CoolTimeWait -&gt; NotUse.
    /// Like ShootSkillAfterCoolTime, it stops early once ResetFlag is set.
    /// </summary>
    IEnumerator ShootSkill(int index, float endTime)
    {
        // Written first, so a save taken mid-cooldown restores through InitUseSkill's CoolTimeWait
        // branch. vSkillUsedInfo is indexed by m_nSkillIndex and m_vHeroSkillData by index;
        // UseSkill passes m_nSkillIndex for both.
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.CoolTimeWait;
        CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText3");
        SkillCoolTimeLabel.gameObject.SetActive(true);

        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.SkillWaiting;
        // A vertical fill turned 180 degrees about z is the cooldown look; ShootSkillAfterCoolTime
        // and SuperSkillUseWaitTime set the same three values for their cooldowns.
        SkillCoolTimeSprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
        SkillCoolTimeSprite.fillAmount = 1;
        SkillCoolTimeSprite.transform.localEulerAngles = new Vector3(0, 0, -180);

        // Unlike the buff coroutine, bSkillUseFlag stays true through this whole cooldown.
        DataManager.instance.m_vHeroSkillData[index].bSkillUseFlag = true;
        float waittime = 0;

        // endTime >= waittime makes the loop run at least one frame even for 0, and it ends on the
        // first frame waittime passes endTime.
        while (endTime >= waittime && !ResetFlag)
        {
            waittime += Time.deltaTime * DataManager.instance.GameSpeed;
            yield return null;
        }

        // The label is hidden here; Update's End case then clears the fill and timer and returns
        // the state to None.
        DataManager.instance.m_vHeroSkillData[index].bSkillUseFlag = false;
        SkillCoolTimeLabel.gameObject.SetActive(false);
        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.End;
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.NotUse;
    }

    /// <summary>
    /// Two phases in one coroutine: the buff runs for endTime scaled seconds with bSkillUseFlag
    /// true and a radial fill, then the cooldown runs for AfterTime with the flag false and a
    /// vertical fill. Save states go Using, CoolTimeWait, NotUse, matching the branches
    /// InitUseSkill reads.
    /// </summary>
    IEnumerator ShootSkillAfterCoolTime(int index,float endTime,float AfterTime)
    {
        // Written before the first yield, so it is already saved when StartCoroutine returns to
        // the caller.
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.Using;
        
        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.SkillUsing;
        CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText1");
        SkillCoolTimeLabel.gameObject.SetActive(true);
        SkillCoolTimeSprite.fillDirection = UIBasicSprite.FillDirection.Radial360;
        SkillCoolTimeSprite.transform.localEulerAngles = new Vector3(0, 0, 0);

        // bSkillUseFlag is true only while the buff phase runs.
        DataManager.instance.m_vHeroSkillData[index].bSkillUseFlag = true;
        float waittime = 0;

        // If ResetFlag is set, this loop and the next both exit without waiting, and the coroutine
        // ends in the same frame.
        while (endTime >= waittime && !ResetFlag)
        {
            waittime += Time.deltaTime * DataManager.instance.GameSpeed;
            yield return null;
        }
        // From here a restore resumes only the cooldown, using the nWaitTime that Update keeps
        // writing.
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.CoolTimeWait;

        DataManager.instance.m_vHeroSkillData[index].bSkillUseFlag = false;

        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.SkillWaiting;
        SkillCoolTimeSprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
        SkillCoolTimeSprite.fillAmount = 1;
        SkillCoolTimeSprite.transform.localEulerAngles = new Vector3(0, 0, -180);

        // Update now counts from zero against the cooldown length, so the label switches from buff
        // time left to cooldown time left.
        m_fNowCoolTime = 0f;
        m_fCoolTime = AfterTime;
        CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText3");

        waittime = 0;
        
        while (AfterTime >= waittime && !ResetFlag)
        {
            waittime += Time.deltaTime * DataManager.instance.GameSpeed;
            yield return null;
        }
        // The label stays on here; Update's End case hides it together with the fill.
        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.End;
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.NotUse;
    }

    /// <summary>
    /// Sets bSkillUseFlag for the given index and loads the use text; it changes no fill, state or
    /// callback.
    /// </summary>
    public void SuperAttack(int index)
    {
        DataManager.instance.m_vHeroSkillData[index].bSkillUseFlag = true;
        CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText2");
        
    }

    /// <summary>
    /// The handler UseSkill and InitUseSkill add to DataManager.SuperAttackSkillCallback: it shakes
    /// the camera and starts the full nSkillCoolTime cooldown.
    /// </summary>
    public void SuperAttackSkillUse()
    {
        StartCoroutine(DataManager.instance.CameraShake(0.12f, 0.03f));
        StartCoroutine(SuperSkillUseWaitTime(m_nSkillIndex, DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nSkillCoolTime));
    }

    /// <summary>
    /// Cooldown for SuperAttack, started by the callback with the full cooldown or by InitUseSkill
    /// with the saved seconds. Its loop does not check ResetFlag, so it waits the full AfterTime;
    /// it then sets End, saves NotUse and hides the label itself.
    /// </summary>
    IEnumerator SuperSkillUseWaitTime(int index, float AfterTime)
    {
        SkillCoolTimeLabel.gameObject.SetActive(true);
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.CoolTimeWait;
        // The use flag set while armed is cleared as the cooldown begins.
        DataManager.instance.m_vHeroSkillData[index].bSkillUseFlag = false;

        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.SkillWaiting;
        SkillCoolTimeSprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
        SkillCoolTimeSprite.fillAmount = 1;
        SkillCoolTimeSprite.transform.localEulerAngles = new Vector3(0, 0, -180);

        m_fNowCoolTime = 0f;
        m_fCoolTime = AfterTime;
        CoolTimeText = HDTextLanguage.TextManager.instance.GetText("SkillButtonUseText3");
        float waittime = 0;

        // At GameSpeed 2, a 60 s AfterTime ends after about 30 real seconds.
        while (AfterTime >= waittime)
        {
            waittime += Time.deltaTime * DataManager.instance.GameSpeed;
            yield return null;
        }

        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.End;
        DataManager.instance.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = DefineEnum.SkillUseDataSaveState.NotUse;
        SkillCoolTimeLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// True when the button is active and no run is being drawn. It reads only the state, so an
    /// armed SuperAttack, whose arming leaves the state unchanged, also counts as complete.
    /// </summary>
    public bool isComplete()
    {
        return gameObject.activeSelf && m_eSkillCollTimeState == DefineEnum.SkillCollTimeType.None;
    }

    /// <summary>
    /// Only for the SuperAttack button: Awake zeroes the fill, which is what UseSkill checks, and
    /// reapplies fonts; the label and saved state are not touched here.
    /// </summary>
    public void StopSkill()
    {
        if (m_nSkillIndex == (int)DefineEnum.SkillType.SuperAttack)
        {
            Awake();
        }
    }

    /// <summary>
    /// Shows the skill icon with its shadow when unlocked, or the shared lock sprite and lock label
    /// when not, then fills the lock label text with nUnlockCount through String.Format.
    /// </summary>
    public void SkillButtonLockCheck()
    {
        if (DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUnlockStateFlag)
        {
            SkillButtonShadow.gameObject.SetActive(true);
            SkillButtonLockLabel.gameObject.SetActive(false);
            // Sprite names are 1-based: index 0 gives "skill1". UIButton's normalSprite is set
            // too, so the button's state changes return to the same sprite.
            SkillButtonSprite.spriteName = "skill" + (m_nSkillIndex + 1);
            SkillButtonSprite.GetComponent<UIButton>().normalSprite = "skill" + (m_nSkillIndex + 1);
        }
        else
        {
            SkillButtonShadow.gameObject.SetActive(false);
            SkillButtonLockLabel.gameObject.SetActive(true);
            SkillButtonSprite.spriteName = "ui_skill2_1";
            SkillButtonSprite.GetComponent<UIButton>().normalSprite = "ui_skill2_1";
        }
        
        StringBuilder sb = new StringBuilder();

        // The label text is set whether or not the skill is locked; only the format key varies:
        // Def for HeroDefUp, Critical for both critical skills, Bless for SwordisAngry, Attack for
        // the rest.
        switch ((DefineEnum.SkillType)m_nSkillIndex)
        {
            case DefineEnum.SkillType.AttackUp:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_AttackText"),
                                                                                    DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.SuperAttack:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_AttackText"),
                                                                                    DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.AttackSpeedUp:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_AttackText"),
                                                                             DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.HeroDefUp:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_DefText"),
                                                                               DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);

                break;

            case DefineEnum.SkillType.CriticalUp:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_CriticalText"),
                                                                                DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.CriticalPercentUp:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_CriticalText"),
                                                                                DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.AreaOfEffectAttack:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_AttackText"),
                                                                             DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.AreaOfEffectFreeze:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_AttackText"),
                                                                          DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.SwordisAngry:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_BlessText"),
                                                                           DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;

            case DefineEnum.SkillType.GoldUp:
                SkillButtonLockLabel.text = String.Format(HDTextLanguage.TextManager.instance.GetText("SkillButtonLock_AttackText"),
                                                                         DataManager.instance.m_vHeroSkillData[m_nSkillIndex].nUnlockCount);
                break;
        }
    }

    /// <summary>
    /// Runs Awake again. Unity also calls a method with this name in the editor when the component
    /// is added or reset.
    /// </summary>
    public void Reset()
    {
        Awake();
    }

    /// <summary>
    /// Clears the display at once. A running ShootSkillAfterCoolTime or ShootSkill then finishes
    /// on its own through its ResetFlag checks.
    /// </summary>
    public void SkillReset()
    {
        m_fNowCoolTime = 0f;
        SkillCoolTimeLabel.gameObject.SetActive(false);
        SkillCoolTimeSprite.fillAmount = 0f;

        // Going to None stops Update's counting at once, before the coroutines reach their next
        // check.
        m_eSkillCollTimeState = DefineEnum.SkillCollTimeType.None;
        // Stops ShootSkillAfterCoolTime's and ShootSkill's loops the next time they resume.
        // UseSkill clears this flag before starting a skill.
        ResetFlag = true;
    }
}
