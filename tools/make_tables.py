#!/usr/bin/env python3
"""Writes Resources/Data/<Name>.bytes: every table DataManager reads (DataManager.CloudLoadTables.cs / .Tables.cs).

Layout (what the C# BinaryReader reads): little-endian; Int32 row count, then the rows with no
per-row size. Strings: Int16 byte length + UTF-8 bytes. Fields marked 'per mille' are Int32
values the reader multiplies by 0.001. Run: python3 tools/make_tables.py  (standard library only)
"""
import os, re, struct

OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'Resources', 'Data')
TEXT = {}  # key -> English (US column); filled by the tables below and the code's literal keys


def t(key, english):
    """Registers a Text key (first English wins) and returns the key."""
    TEXT.setdefault(key, english)
    return key


def enc(fields):
    """fields: list of ints (Int32) and strs (Int16 length + UTF-8)."""
    b = bytearray()
    for f in fields:
        if isinstance(f, str):
            s = f.encode('utf-8')
            b += struct.pack('<h', len(s)) + s
        else:
            b += struct.pack('<i', f)
    return bytes(b)


def write(name, rows):
    with open(os.path.join(OUT, name + '.bytes'), 'wb') as fp:
        fp.write(struct.pack('<i', len(rows)) + b''.join(enc(r) for r in rows))


# ---- Hero (ReadHeroData): nIndex, nLevel, nAtt, nSwordEnergyAtt, fAttSpeed pm, fCoolTime pm, nHp,
#      nDef, nCtPower pm, nCtPercent, nDex, nHeal. Only row 0 is used.
HERO = [[0, 1, 10, 5, 1000, 1000, 500, 5, 150000, 10, 5, 20]]

# ---- Hero_Upgrade (ReadCharacterUpgradeData): nIndex, Att, Sword, Hp, Def, CtPower, Heal base cost.
HERO_UPGRADE = [[0, 10, 10, 10, 10, 10, 10]]


# ---- Monster (ReadMonsterData): exactly 170 rows (one level block). 20 ints, 7 strings, 3 ints.
#      Slots 1, 3, 6, 11, 13 of every 17 shoot (MonsterMissile's index groups): eType LongAttack*
#      (2 Straight, 1 Arc, 9 YRandom, 22 SwordLock) and the missile prefab "Prefab/Missile/<name>".
RANGED = {1: (2, 'Arrow'), 3: (1, 'Stone'), 6: (9, 'Arrow'), 11: (1, 'Stone'), 13: (22, 'Arrow')}


def monster(k):
    g = 1.04 ** k
    ty, missile = RANGED.get(k % 17, (0, ''))
    return [k, ty, int(3 * g), 1000, 1500, int(20 * g), 0, 0, 0, 0,  # nIndex eType nAtt
            1000, 1000, k % 4, 1, 10,                                  # nMove, AniSpeed, drop item/count/%
            int(4 * 1.045 ** k), int(8 * 1.045 ** k), 0, 100, 1000,    # gold min/max, show, scale
            'Monster%d' % k, 'Monster%d' % k, 'default', missile, '', '', '',
            1000, 1000, 1000]                                          # Att/Hp/Gold revision pm


MONSTER = [monster(k) for k in range(170)]


# ---- Wave (ReadWaveData): nIndex, nWave, nMonsterIndex, eStrongType, fCreateTime pm.
def band(w):  # monster index used by wave w (1..1000)
    return (w - 1) * 170 // 1000


WAVE = []
for w in range(1, 1001):
    n = 3 + ((w - 1) % 10) // 4                              # 3..5 monsters a wave
    for j in range(n):
        m = band(w) if j % 2 == 0 or band(w) == 0 else band(w) - 1
        strong = 1 if (w % 10 == 0 and j == n - 1) else 0    # one "Good" monster on every 10th wave
        WAVE.append([len(WAVE), w, m, strong, 1000 + 1500 * j])

# ---- Tip (ReadTipData): nIndex, strTextCode. 0-14 ordered tips, 15-29 random tips.
TIP = [[i, t('FairyTip_%d' % i, 'Fairy tip %d' % i)] for i in range(30)]

# ---- Equipment (ReadEquipmentData): nIndex, nType, nTypeIndex(level from 0), nGrade, nAbilityValue,
#      nImageIndex(str), nMaterialsIndex, nMaterialNeedCount, nStrengthStep, strName.
#      Ability: weapon/armor/shield in 1/100 (5 = +5%), helmet in 1/1000 (500 = +0.5).
EQ_TYPES = ['weapon', 'armor', 'shield', 'helmet']
EQUIPMENT = []
for ty, tn in enumerate(EQ_TYPES):
    for lv in range(30):
        EQUIPMENT.append([len(EQUIPMENT), ty, lv, lv // 6, lv * (500 if ty == 3 else 5),
                          '%s_%d' % (tn, lv + 1), ty, 2 + lv, lv,
                          t('Equip_%s_%d' % (tn, lv), '%s +%d' % (tn.capitalize(), lv))])

# ---- EquipmentDeactivate (ReadEquipmentDeactivateData): nIndex, nType, nOrder (grade), nPlusValue: the stat
#      levels that breaking down a gamble piece of that type and grade grants.
EQUIPMENT_DEACTIVATE = [[ty * 5 + g, ty, g, g + 1] for ty in range(4) for g in range(5)]

# ---- Story steps (ReadStoryStepData): (ignored), nScenarioIndex, strImageName, nPositionY.
#      Scenario s is opened by StoryPopup.StorySetting(s); GetShowStoryFlag returns
#      Map_Change.nScenarioIndex - 1 (0..10), and 11 for the ending. Each picture: a step at the top
#      (1280) then a step at 0, which is a page break (the next picture waits for Next).
SCENARIOS = [['Story1', 'Story2'], ['Story3', 'Story4', 'Story5']] + \
    [['Story%d_1' % c, 'Story%d_2' % c] for c in range(2, 11)] + [['ending_%d' % i for i in range(1, 7)]]
STORY = []
for s, pics in enumerate(SCENARIOS):
    for p in pics:
        for y in (1280, 0):
            STORY.append([len(STORY), s, p, y])

# ---- Google_Achievement (ReadGPAchievementData): nIndex, eType, strCode, nRewardCondition.
#      0-9 kills, 10-19 waves cleared, 20-24 deaths, 25-34 play time (s), 35-44 equipment upgrades.
GP_GOALS = [10, 50, 100, 300, 500, 1000, 3000, 5000, 10000, 50000] + \
    [10, 20, 50, 100, 200, 300, 500, 700, 900, 1000] + [1, 5, 10, 50, 100] + \
    [600 * i for i in (1, 3, 6, 12, 24, 48, 96, 144, 240, 480)] + [1, 5, 10, 20, 30, 40, 60, 80, 100, 116]
GP = [[i, 0, 'CgkI_achievement_%02d' % i, g] for i, g in enumerate(GP_GOALS)]

# ---- Achievement (ReadAchievementData): (ignored), nIndex(condition 0..15), eRewardType, eType,
#      nOrder, nRewardCount, strName, strText({0} = goal), nRewardConditionCountMax
#      (index 11 is stored /10000). Rows sorted by nIndex; tiers chain by nOrder + 1.
ACH_NAMES = ['Achiever', 'Hunter', 'Trainer', 'Explorer', 'Skill user', 'Skill master', 'Treasure finder',
             'Healer', 'Survivor', 'Fallen', 'Player', 'Rich', 'Collector', 'Smith', 'Gem buyer', 'Viewer']
ACH_TEXTS = ['Clear {0} achievements', 'Defeat {0} monsters', 'Upgrade the hero {0} times',
             'Clear {0} waves', 'Use skills {0} times', 'Upgrade skills {0} times', 'Open {0} treasure boxes',
             'Heal by touch {0} times', 'Revive {0} times', 'Die {0} times', 'Play for {0} minutes',
             'Earn {0} gold', 'Pick up {0} items', 'Upgrade equipment {0} times', 'Get {0} magic stones',
             'Watch {0} ads']
ACH_GOALS = [[3, 10, 30], [10, 100, 1000], [5, 20, 100], [5, 50, 200], [3, 30, 300], [3, 10, 50],
             [1, 5, 20], [10, 100, 1000], [1, 5, 20], [1, 10, 50], [600, 3600, 36000], [1, 10, 100],
             [5, 50, 500], [1, 10, 50], [10, 100, 1000], [1, 5, 20]]
ACHIEVEMENT = []
for i in range(16):
    for o in range(3):
        ACHIEVEMENT.append([len(ACHIEVEMENT), i, o % 2, 0, o + 1, [200, 5, 2000][o],
                            t('Achievement_Name_%d_%d' % (i, o + 1), '%s %d' % (ACH_NAMES[i], o + 1)),
                            t('Achievement_Text_%d' % i, ACH_TEXTS[i]), ACH_GOALS[i][o]])

# ---- Title (ReadAchievementTitleData): nIndex, nNeedAchievementCount (ascending), strText.
TITLE = [[i, n, t('AchievementTitle_%d' % i, name)] for i, (n, name) in enumerate(
    [(0, 'Beginner'), (3, 'Apprentice'), (10, 'Adventurer'), (20, 'Veteran'), (35, 'Hero'), (1000000, 'Legend')])]

# ---- Map_Change (ReadStoryData): nIndex, nWantedIndex[5], nWantedMaxCount, nBonusGold(%),
#      nScenarioIndex, strTitleText, strText, strQuestText, strProgression, nPortrait.
#      Row r covers waves 10r+1..10r+10 (nIndex = r). Chapter scenes (scenario k = 1..10) open on
#      waves 11, 111, 211, ... 911 (rows 1 + 10(k-1)); scenario 0 (prologue) is not named here.
MAP_CHANGE = []
for r in range(100):
    scen = (r - 1) // 10 + 2 if r % 10 == 1 else 0
    MAP_CHANGE.append([r, band(10 * r + 1), -1, -1, -1, -1, 3, 1, scen,
                       t('MapChange_Title_%d' % r, 'Area %d' % (r + 1)),
                       t('MapChange_Text_%d' % r, 'Waves %d to %d' % (10 * r + 1, 10 * r + 10)),
                       t('MapChange_Quest_%d' % r, 'Defeat the wanted Monster%d' % band(10 * r + 1)),
                       t('MapChange_Progression', 'Progress'), r % 6])

# ---- Skill_Des (ReadSkillData): nSkillIndex(= SkillType), strSkillName, strSkillText,
#      strSkillNextText({0}), nSkillType, strSkillUnlockText({0}), nSkillUnlockType, nSkillUnlockCondition.
UNLOCK = ['Att', 'SwordAtt', 'Hp', 'Def', 'Critical', 'Recovery']   # HeroSkillUnlockType
SKILLS = [  # name, text, next text, unlock type, unlock level, (ability per mille at level L), cool time
    ('Attack Up', 'Raises attack for a while', 'Attack +{0}', 0, 2, lambda L: 5000 * L, 60),
    ('Super Attack', 'One very strong hit', 'Damage x{0}', 0, 3, lambda L: (2 + L) * 1000, 30),
    ('Attack Speed Up', 'Attacks faster', 'Lasts {0} s', 0, 4, lambda L: (10 + L) * 1000, 60),
    ('Defence Up', 'Raises defence', 'Lasts {0} s', 3, 2, lambda L: (10 + L) * 1000, 60),
    ('Critical Up', 'Stronger critical hits', 'Lasts {0} s', 4, 2, lambda L: (10 + L) * 1000, 60),
    ('Critical Chance Up', 'More critical hits', 'Lasts {0} s', 4, 3, lambda L: (10 + L) * 1000, 60),
    ('Area Attack', 'Hits every monster on screen', 'Damage {0}%', 0, 5, lambda L: (200 + 20 * L) * 1000, 45),
    ('Area Freeze', 'Freezes every monster on screen', 'Freeze {0} s', 0, 6, lambda L: (3 + L) * 1000, 45),
    ('Angry Fairy', 'The fairy shoots harder', 'Sword damage +{0}', 1, 2, lambda L: 5000 * L, 60),
    ('Gold Up', 'More gold from monsters', 'Gold +{0}%', 0, 7, lambda L: (50 + 5 * L) * 1000, 60)]
SKILL_DES, SKILL_UP = [], []
for i, (nm, tx, nx, ut, ul, ab, cool) in enumerate(SKILLS):
    SKILL_DES.append([i, t('SkillName_%d' % i, nm), t('SkillText_%d' % i, tx), t('SkillNextText_%d' % i, nx), i,
                      t('SkillUnlock_%s' % UNLOCK[ut], 'Unlocks at %s level {0}' % UNLOCK[ut]), ut, ul])
    for L in range(1, 11):  # levels from 1 ascending; the row of level L+1 holds the cost of L -> L+1
        SKILL_UP.append([len(SKILL_UP), i, L, 20 * L, ab(L), cool - L])

# ---- Item (ReadDropItemData): nIndex, strItemName, strItemText. 0-3 = weapon/armor/shield/helmet material.
ITEM = [[i, t('Item_Name_%d' % i, '%s material' % n.capitalize()), t('Item_Text_%d' % i, 'Used to upgrade the %s' % n)]
        for i, n in enumerate(EQ_TYPES)]

# ---- Store_Cash (ReadStoreCash): nIndex, nCashBase, nRewardMagicStone, nBonusMagicStone,
#      fPriceToiOS pm, nPriceToAndroid, fPriceToAndroidUS pm. Row nIndex = Purchaser.IAPProduct GEM20..GEM2800
#      (reward + bonus = the gems the product is named after).
STORE_CASH = [[0, 1100, 20, 0, 990, 1100, 990], [1, 5500, 100, 0, 4990, 5500, 4990],
              [2, 11000, 200, 20, 9990, 11000, 9990], [3, 22000, 400, 80, 19990, 22000, 19990],
              [4, 55000, 1000, 300, 49990, 55000, 49990], [5, 110000, 2000, 800, 99990, 110000, 99990]]

# ---- Store_Buff (ReadStoreBuff): nIndex, nType(0 Ad / 1 Cash), nPrice(magic stones), nTime(s),
#      strBuffName, strBuffText. StoreBuffType = nIndex % 5: rows 0-4 by ad (the ad gives AdBuffTime),
#      rows 5-9 for magic stones.
BUFFS = ['Auto Skill', 'Auto Sword', 'Auto Heal', 'Game Speed', 'Double Gold']
STORE_BUFF = [[i, 0, 0, 300, t('StoreBuff_Name_%d' % i, b), t('StoreBuff_AdText_%d' % i, '%s for 5 minutes' % b)]
              for i, b in enumerate(BUFFS)] + \
             [[5 + i, 1, 20, 1800, t('StoreBuff_Name_%d' % i, b), t('StoreBuff_Text_%d' % i, '%s for 30 minutes' % b)]
              for i, b in enumerate(BUFFS)]
t('StoreCell_AdText', 'Watch an ad')
t('StoreCell_AdWaitText', 'Next ad in {0}')

# ---- Fairy (ReadFairyData): nIndex, nFairyType(0 Healer / 1 Attaker), nFairyIndex(0..5),
#      nFairySkillType, strName, strSkillComment (key; key + "_1" is a {0} format), nFairyPrice.
FAIRY = []
for ft, fn in ((0, 'Heal'), (1, 'Attack')):
    for fi in range(6):
        c = t('Fairy_%s_Comment_%d' % (fn, fi), '%s fairy skill %d' % (fn, fi))
        t(c + '_1', '%s fairy power {0}%%' % fn)
        FAIRY.append([len(FAIRY), ft, fi, [0, 1, 1, 1, 2, 3][fi],
                      t('Fairy_%s_Name_%d' % (fn, fi), '%s fairy %d' % (fn, fi + 1)), c, [0, 50, 100, 200, 400, 800][fi]])

# ---- PlayReward (ReadPlayRewardData): nIndex, nPlayTime(s), eRewardType(PlayRewardType), nRewardCount.
PLAY_REWARD = [[0, 300, 0, 500], [1, 600, 1, 5], [2, 1200, 2, 3], [3, 1800, 3, 3], [4, 2400, 4, 3],
               [5, 3600, 5, 3], [6, 5400, 1, 10]]

# ---- Rune (ReadRuneData): (ignored), nRuneType(0..4), nRuneLevel(from 1), nCost, fAbillity pm.
#      Speed: cool time -s, Critical: +%, Escape: dex +, Attack: +%, Heal: +%. Level 1 = no bonus.
RUNE_STEP = [20, 1000, 1000, 5000, 5000]
RUNE = []
for ty in range(5):
    for L in range(1, 11):
        RUNE.append([len(RUNE), ty, L, L, RUNE_STEP[ty] * (L - 1)])

# ---- Text (ReadTextData): (ignored), key, KR, US, ES, JP, FR, CN, TW.
# Literal keys of TM.GetText("...") in src (non-story), with the number of format arguments.
LITERAL = '''ADFail ADImpossible AchievementCell_ButtonText1:1 AchievementGetAllText BackUpFileLoadPopupText
BossIngame_LevelUpText BossIngame_RewardUpText BossStagePopup_TitleText CharacterCell_AttackText:2
CharacterCell_BlessText:2 CharacterCell_CriticalText:2 CharacterCell_DefText:2 CharacterCell_HpText:2
CharacterCell_RecoveryText:2 CharacterInfo_Acc:1 CharacterInfo_AttackAbility:1 CharacterInfo_AttackText
CharacterInfo_BlessAbility:1 CharacterInfo_CriticalAbility:1 CharacterInfo_CriticalEquip:1 CharacterInfo_DefAbility:1
CharacterInfo_DefText CharacterInfo_Equip:1 CharacterInfo_HpAbility:1 CharacterInfo_MapRewardMent
CharacterInfo_Name CharacterInfo_RecoveryAbility:1 Character_Comment1 Character_Comment2 Character_Comment3
Character_Comment4 Character_Comment5 Character_Comment6 Common_CharacterStat_Att Common_CharacterStat_Critical
Common_CharacterStat_Def Common_CharacterStat_FairyAttack Common_CharacterStat_FairyHeal Common_CharacterStat_Hp
Common_Close Common_Continue Common_Count Common_Coupon Common_Get Common_MagicStone Common_Next Common_Okay
Common_Upgrade EquipCellAdAfterMaterialGetText EquipCellUseMagicStone EquipCellUseMaterial EquipCellUseText
EquipMaterialText1 EquipMaterialText2 EquipMaterialText3 EquipMaterialText4 EquipmentUpgradeCompleteText Gold
LanguagePopupTitleText LoadSafeDataText MagicStoneLack MissionRewardGetText PackageCommentText1
PackageCommentText2 PackagePopup_LeftTopRebonText PetAbilityTitle1 PetAbilityTitle1_2 PetAbilityTitle2
PetAbilityTitle2_2 PetAbilityTitle3 PetAbilityTitle3_2 PetAbilityTitle4 PetAbilityTitle4_2 PetAbilityTitle5
PetAbilityTitle5_2 PetAbilityTitle6 PetAbilityTitle6_2 PetCellStrongText PetChangeButton
PetChangePopup_Comment PetChangePopup_NoAbility PetChangePopup_NowPutOn PetChangePopup_Title1
PetChangePopup_Title2 PetChangePopup_UseAbility PetUpgradePopupTitle:1 Popup_Coupon_Cancel
Popup_Coupon_CompleteButtontText Popup_Coupon_NumberText Popup_Coupon_WrongText Popup_Coupon_UsedText
Popup_Coupon_SuccessText Popup_DataSaveText Popup_GotoStoreButtonText
Popup_GotoStoreText Popup_HudleLittleTitle Popup_HudleMainText Popup_HudleMainText2 Popup_HudleTitle
Popup_NewUpdateText Popup_PackageBuyButtonText Popup_PackageLittleTitle1:1 Popup_PackageLittleTitle2
Popup_PackageLittleTitle3 Popup_PackageProductText:4 Popup_PackageProductText2:1 Popup_PackageTitle1
Popup_PackageTitle2 Popup_PackageTitle3 Popup_PackageTitle4 Popup_PackageTitle5 Popup_PackageTitle6
RunePopupLittleText RunePopupTitleText RunePopup_AttackSpeed RunePopup_Critical RunePopup_Dex
RunePopup_FairyAttack RunePopup_FairyHeal SkillButtonLock_AttackText:1 SkillButtonLock_BlessText:1
SkillButtonLock_CriticalText:1 SkillButtonLock_DefText:1 SkillButtonUseText1 SkillButtonUseText2
SkillButtonUseText3 SpecialMissionRewardTitle SpecialMissionTitle StoreCell_FailedText TreasurePopup_AdAfter
TreasurePopup_ButtonText1 TreasurePopup_ButtonText2 TreasurePopup_ButtonText3 TreasurePopup_GetPossibleGold
TreasurePopup_GoldTitle TreasurePopup_MagicStoneAfter TreasurePopup_UpgradePossible1
TreasurePopup_UpgradePossible2 buffButtonLabel_AutoFairyAttack buffButtonLabel_AutoFairyHeal Title_TouchText'''
ENGLISH = {  # hand-written US text for the keys players see most; the rest are spelled from the key
    'RunePopupTitleText': 'Runes',
    'Gold': 'Gold', 'Common_Okay': 'OK', 'Common_Next': 'Next', 'Common_Close': 'Close', 'Common_Get': 'Get',
    'Common_Upgrade': 'Upgrade', 'Common_Continue': 'Continue', 'Common_Count': 'pcs', 'Common_MagicStone': 'Magic stone',
    'Common_Coupon': 'Coupon', 'LoadSafeDataText': 'Loading saved data...', 'MagicStoneLack': 'Not enough magic stones',
    'ADFail': 'The ad failed', 'ADImpossible': 'No ad is available', 'AchievementCell_ButtonText1': 'Get {0}',
    'CharacterCell_AttackText': 'Attack {0} > {1}', 'CharacterCell_HpText': 'HP {0} > {1}',
    'CharacterCell_DefText': 'Defence {0} > {1}', 'CharacterCell_CriticalText': 'Critical {0} > {1}',
    'CharacterCell_BlessText': 'Fairy attack {0} > {1}', 'CharacterCell_RecoveryText': 'Fairy heal {0} > {1}',
    'Common_CharacterStat_Att': 'Attack +', 'Common_CharacterStat_Hp': 'HP +', 'Common_CharacterStat_Def': 'Defence +',
    'Common_CharacterStat_Critical': 'Critical +', 'EquipmentUpgradeCompleteText': 'Fully upgraded',
    'SkillButtonLock_AttackText': 'Attack Lv {0}', 'SkillButtonLock_DefText': 'Defence Lv {0}',
    'SkillButtonLock_CriticalText': 'Critical Lv {0}', 'SkillButtonLock_BlessText': 'Fairy Lv {0}',
    'SkillButtonUseText1': 'Active ', 'SkillButtonUseText2': 'Next hit', 'SkillButtonUseText3': 'Cooldown ',
    'Popup_PackageProductText': '{0} of each material, {1} magic stones, {2} min double gold, 20 levels of each stat (worth {3} gold)', 'Popup_PackageProductText2': '{0} magic stones',
    'Popup_PackageLittleTitle1': 'Package {0}', 'PetUpgradePopupTitle': 'Upgrade {0}',
    'Popup_Coupon_WrongText': 'Wrong coupon code', 'Popup_Coupon_UsedText': 'Coupon already used',
    'Popup_Coupon_SuccessText': 'Coupon accepted', 'Title_TouchText': 'Touch to start',
    'StoreCell_FailedText': 'The purchase failed',
    'AchievementGetAllText': 'Get all', 'LanguagePopupTitleText': 'Language', 'MissionRewardGetText': 'received',
    'BackUpFileLoadPopupText': 'Your save could not be read. Load the backup?',
    'BossStagePopup_TitleText': 'Boss stage', 'BossIngame_LevelUpText': 'Boss level up!',
    'BossIngame_RewardUpText': 'Rewards increased!', 'SpecialMissionTitle': 'Special mission',
    'SpecialMissionRewardTitle': 'reward', 'CharacterInfo_Name': 'Hero', 'CharacterInfo_MapRewardMent': 'Story reward',
    'CharacterInfo_AttackText': 'Attack', 'CharacterInfo_DefText': 'Defence', 'CharacterInfo_AttackAbility': 'Attack {0}',
    'CharacterInfo_BlessAbility': 'Fairy attack {0}', 'CharacterInfo_CriticalAbility': 'Critical {0}',
    'CharacterInfo_HpAbility': 'HP {0}', 'CharacterInfo_DefAbility': 'Defence {0}', 'CharacterInfo_RecoveryAbility': 'Fairy heal {0}',
    'CharacterInfo_Equip': 'Equipment +{0}', 'CharacterInfo_CriticalEquip': 'Helmet +{0}', 'CharacterInfo_Acc': 'Fairy bonus +{0}',
    'Character_Comment1': 'Raises attack', 'Character_Comment2': 'Raises fairy attack', 'Character_Comment3': 'Raises HP',
    'Character_Comment4': 'Raises defence', 'Character_Comment5': 'Raises critical damage',
    'Character_Comment6': 'Raises fairy healing', 'Common_CharacterStat_FairyAttack': 'Fairy attack +',
    'Common_CharacterStat_FairyHeal': 'Fairy heal +', 'EquipCellUseText': 'Needed', 'EquipCellUseMaterial': 'Materials',
    'EquipCellUseMagicStone': 'Magic stones', 'EquipCellAdAfterMaterialGetText': 'Materials from an ad',
    'EquipMaterialText1': 'Weapon material', 'EquipMaterialText2': 'Armor material', 'EquipMaterialText3': 'Shield material',
    'EquipMaterialText4': 'Helmet material', 'PetAbilityTitle1': 'Fairy attack up', 'PetAbilityTitle2': 'Critical sword',
    'PetAbilityTitle3': 'Auto attack', 'PetAbilityTitle4': 'Fairy heal up', 'PetAbilityTitle5': 'Revival',
    'PetAbilityTitle6': 'Auto heal', 'PetAbilityTitle1_2': 'Skill: Fairy attack up', 'PetAbilityTitle2_2': 'Skill: Critical sword',
    'PetAbilityTitle3_2': 'Skill: Auto attack', 'PetAbilityTitle4_2': 'Skill: Fairy heal up', 'PetAbilityTitle5_2': 'Skill: Revival',
    'PetAbilityTitle6_2': 'Skill: Auto heal', 'PetCellStrongText': 'Enhance', 'PetChangeButton': 'Change fairy',
    'PetChangePopup_Title1': 'Attack fairies', 'PetChangePopup_Title2': 'Heal fairies', 'PetChangePopup_UseAbility': 'Active skills',
    'PetChangePopup_Comment': 'Skills of owned fairies stay active', 'PetChangePopup_NowPutOn': 'In use',
    'PetChangePopup_NoAbility': 'No skill', 'Popup_Coupon_CompleteButtontText': 'Redeem', 'Popup_Coupon_Cancel': 'Cancel',
    'Popup_Coupon_NumberText': 'Enter a coupon code', 'Popup_DataSaveText': 'Save your game online?',
    'Popup_GotoStoreText': 'Not enough magic stones. Go to the store?', 'Popup_GotoStoreButtonText': 'Go to store',
    'Popup_HudleTitle': 'Wave reward', 'Popup_HudleMainText': 'You reached a reward wave!', 'Popup_HudleMainText2': 'Rewards',
    'Popup_HudleLittleTitle': 'Fairy gift', 'Popup_NewUpdateText': 'A new version is out. Update now?',
    'Popup_PackageBuyButtonText': 'Buy', 'PackagePopup_LeftTopRebonText': 'Best value', 'PackageCommentText1': 'Limited event offer',
    'PackageCommentText2': 'Special fairy offer', 'Popup_PackageTitle1': 'Starter pack', 'Popup_PackageTitle2': 'Battle pack',
    'Popup_PackageTitle3': 'Hero pack', 'Popup_PackageTitle4': 'Legend pack', 'Popup_PackageTitle5': 'Fairy pack',
    'Popup_PackageTitle6': 'Special pack ', 'Popup_PackageLittleTitle2': 'Fairy package', 'Popup_PackageLittleTitle3': 'Limited offer',
    'RunePopupLittleText': 'Boosts an ability', 'RunePopup_AttackSpeed': 'Speed rune', 'RunePopup_Critical': 'Critical rune',
    'RunePopup_Dex': 'Dodge rune', 'RunePopup_FairyAttack': 'Fairy attack rune', 'RunePopup_FairyHeal': 'Fairy heal rune',
    'TreasurePopup_GoldTitle': 'Treasure box', 'TreasurePopup_ButtonText1': 'Get', 'TreasurePopup_ButtonText2': 'Watch ad',
    'TreasurePopup_ButtonText3': 'Use magic stones', 'TreasurePopup_GetPossibleGold': 'Gold inside',
    'TreasurePopup_AdAfter': 'With an ad', 'TreasurePopup_MagicStoneAfter': 'With magic stones',
    'TreasurePopup_UpgradePossible1': ' levels', 'TreasurePopup_UpgradePossible2': ' available',
    'buffButtonLabel_AutoFairyAttack': 'Auto fairy attack', 'buffButtonLabel_AutoFairyHeal': 'Auto fairy heal'}
for item in LITERAL.split():
    key, _, n = item.partition(':')
    words = re.sub(r'(?<=[a-z])(?=[A-Z0-9])', ' ', key.replace('_', ' ')).strip()
    t(key, ENGLISH.get(key, words.capitalize() + ''.join(' {%d}' % a for a in range(int(n or 0)))))

STORY_KEYS = [('Prologue', [10])] + [('Story1_', [5]), ('Story2_', [5])] + \
    [('Story%s_' % c, [n]) for c, n in [('2_1', 5), ('2_2', 7), ('3_1', 5), ('3_2', 8), ('4_1', 4), ('4_2', 4),
                                        ('5_1', 6), ('5_2', 6), ('6_1', 7), ('6_2', [1, 2, 3, 5, 6]), ('7_1', 5),
                                        ('7_2', 7), ('8_1', 9), ('8_2', 6), ('9_1', 13), ('9_2', 8), ('10_1', 4),
                                        ('10_2', 3)]] + [('Ending%d_' % e, [n]) for e, n in enumerate([5, 6, 7, 7, 5, 3], 1)]
for p, spec in STORY_KEYS:
    nums = spec[0] if isinstance(spec[0], list) else range(1, spec[0] + 1)
    for i in nums:
        t('StoryPopup_%s%d' % (p, i), 'Story %s%d' % (p, i))
t('StoryPopup_Story9_1_1_1', 'Story 9_1_1_1')

LANGS = ['KR', None, 'ES', 'JP', 'FR', 'CN', 'TW']  # column order; None = US (plain English)


def text_rows():
    return [[i, k] + [e if lg is None else '[%s] %s' % (lg, e) for lg in LANGS]
            for i, (k, e) in enumerate(TEXT.items())]


if __name__ == '__main__':
    os.makedirs(OUT, exist_ok=True)
    for name, rows in [('Hero', HERO), ('Hero_Upgrade', HERO_UPGRADE), ('Monster', MONSTER), ('Wave', WAVE),
                       ('Tip', TIP), ('Equipment', EQUIPMENT), ('EquipmentDeactivate', EQUIPMENT_DEACTIVATE),
                       ('Story', STORY), ('Google_Achievement', GP),
                       ('Achievement', ACHIEVEMENT), ('Title', TITLE), ('Map_Change', MAP_CHANGE),
                       ('Skill_Des', SKILL_DES), ('Skill_Upgrade', SKILL_UP), ('Item', ITEM),
                       ('Store_Cash', STORE_CASH), ('Store_Buff', STORE_BUFF), ('Fairy', FAIRY),
                       ('PlayReward', PLAY_REWARD), ('Rune', RUNE), ('Text', text_rows())]:
        write(name, rows)
        print('%-20s %5d rows' % (name, len(rows)))
