/*
 * Sound identifiers. None is -1 and TitleBGM is 0, so every real sound takes a value from 0 up to
 * Count - 1.
 */
namespace HDSound
{
    public enum eSound
    {
        None = -1,
        TitleBGM = 0,
        GameBGM,
        GameBGM2,
        ButtonClick,
        hero_attack1,
        hero_attack2,
        hero_rightrun,
        hero_leftrun,
        Monster_damage1,
        Monster_damage2,
        hero_die,
        item_drop,
        item_get,
        gold_big,
        gold_small,
        gold_get,
        achievement_complete,
        reward_get,
        SFX_Buff_01,
        SFX_Buff_02,
        SFX_Button_Press,
        SFX_DaggerAttack_01,
        SFX_Explode_09,
        SFX_Hit_09,
        SFX_PickItem_03,
        SFX_Recovery_02,
        SFX_Song_02,
        SFX_Spawn_01,
        SFX_Buff_03,
        SFX_Charge_02,
        SFX_Explode_10,
        SFX_Explode_11,
        SFX_Boost_01,

        /// <summary>
        /// Count is 33, the number of sounds from TitleBGM to SFX_Boost_01, and Max is 34.
        /// </summary>
        Count,

        Max
    }
}
