/*
 * Loads the game's static tables into DataManager's collections. A hard-coded package catalogue is
 * built first, then grouped into one record per package. Each remaining method reads one binary
 * resource under Data/ with a BinaryReader. Those files share one layout: a leading Int32 record
 * count, then each record's fields in a fixed order. Every string is stored as an Int16 byte
 * length followed by that many UTF-8 bytes. Every reader appends to collections declared elsewhere
 * in the partial class, so calling one twice duplicates list entries or throws on repeated
 * dictionary keys. ReadPackageData looks up titles through TextManager, so the text table must
 * already be loaded by ReadTextData.
 */
using UnityEngine;
using HDTextLanguage;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;


public partial class DataManager : MonoBehaviour 
{
    /// <summary>
    /// Builds a flat list of (package index, product type, value) rows, then groups consecutive
    /// rows with the same package index into PackageProductData records. Finally it fills in each
    /// record's titles and condition levels by position 0 to 6. The positional assignments at the
    /// end assume vPackageProductData was empty on entry and receives exactly seven records here.
    /// </summary>
    public void ReadPackageData()
    {
        //0번 패키지
        DefineStruct.PackageProductInfo pInfo = new DefineStruct.PackageProductInfo();
        // The one pInfo variable is refilled and added again for every row. The rows for one
        // package must stay contiguous, because the grouping loop below starts a new record
        // whenever the index changes.
        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.MagicStone;
        pInfo.eProductValue = 30;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.GoldBuff;
        pInfo.eProductValue = 1800;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipWeapon;
        pInfo.eProductValue = 330;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipArmor;
        pInfo.eProductValue = 330;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipShield;
        pInfo.eProductValue = 330;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipHelmet;
        pInfo.eProductValue = 330;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 0;
        pInfo.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
        // The level-up count is read from CommonHeader at call time rather than fixed here. The
        // same value is used for packages 0 to 3.
        pInfo.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
        vPackageProductInfo.Add(pInfo);


        //1번 패키지
        pInfo.nPackageIndex = 1;
        // Package 1 has the same seven product types as package 0 in the same order; only the
        // values are larger.
        pInfo.eProductType = DefineEnum.PackageProductType.MagicStone;
        pInfo.eProductValue = 50;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 1;
        pInfo.eProductType = DefineEnum.PackageProductType.GoldBuff;
        pInfo.eProductValue = 3600;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 1;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipWeapon;
        pInfo.eProductValue = 9000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 1;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipArmor;
        pInfo.eProductValue = 9000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 1;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipShield;
        pInfo.eProductValue = 9000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 1;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipHelmet;
        pInfo.eProductValue = 9000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 1;
        pInfo.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
        pInfo.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
        vPackageProductInfo.Add(pInfo);

        //2번 패키지
        pInfo.nPackageIndex = 2;
        // Package 2 repeats the package 0 layout with the values scaled up again.
        pInfo.eProductType = DefineEnum.PackageProductType.MagicStone;
        pInfo.eProductValue = 150;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 2;
        pInfo.eProductType = DefineEnum.PackageProductType.GoldBuff;
        pInfo.eProductValue = 7200;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 2;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipWeapon;
        pInfo.eProductValue = 40000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 2;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipArmor;
        pInfo.eProductValue = 40000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 2;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipShield;
        pInfo.eProductValue = 40000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 2;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipHelmet;
        pInfo.eProductValue = 40000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 2;
        pInfo.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
        pInfo.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
        vPackageProductInfo.Add(pInfo);


        //3번 패키지
        pInfo.nPackageIndex = 3;
        // Package 3 is the last of the four packages that share the seven-product layout.
        pInfo.eProductType = DefineEnum.PackageProductType.MagicStone;
        pInfo.eProductValue = 300;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 3;
        pInfo.eProductType = DefineEnum.PackageProductType.GoldBuff;
        pInfo.eProductValue = 14400;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 3;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipWeapon;
        pInfo.eProductValue = 500000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 3;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipArmor;
        pInfo.eProductValue = 500000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 3;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipShield;
        pInfo.eProductValue = 500000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 3;
        pInfo.eProductType = DefineEnum.PackageProductType.EquipHelmet;
        pInfo.eProductValue = 500000;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 3;
        pInfo.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
        pInfo.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
        vPackageProductInfo.Add(pInfo);

        //4번 패키지
        pInfo.nPackageIndex = 4;
        // Packages 4 to 6 use different product mixes, and they contain three rows each instead of
        // seven.
        pInfo.eProductType = DefineEnum.PackageProductType.MagicStone;
        pInfo.eProductValue = 30;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 4;
        pInfo.eProductType = DefineEnum.PackageProductType.AttackFairy;
        pInfo.eProductValue = 1;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 4;
        pInfo.eProductType = DefineEnum.PackageProductType.HealFairy;
        pInfo.eProductValue = 1;
        vPackageProductInfo.Add(pInfo);

        //5번 패키지
        pInfo.nPackageIndex = 5;
        // Package 5 has no magic stone row and is the only package that grants Gold directly.
        pInfo.eProductType = DefineEnum.PackageProductType.AutoFairyAttackBuff;
        pInfo.eProductValue = 10800;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 5;
        pInfo.eProductType = DefineEnum.PackageProductType.AutoFairyHealBuff;
        pInfo.eProductValue = 10800;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 5;
        pInfo.eProductType = DefineEnum.PackageProductType.Gold;
        pInfo.eProductValue = 500000;
        vPackageProductInfo.Add(pInfo);

        //6번 패키지
        pInfo.nPackageIndex = 6;
        // Package 6 grants five of each fairy type plus magic stone.
        pInfo.eProductType = DefineEnum.PackageProductType.AttackFairy;
        pInfo.eProductValue = 5;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 6;
        pInfo.eProductType = DefineEnum.PackageProductType.HealFairy;
        pInfo.eProductValue = 5;
        vPackageProductInfo.Add(pInfo);

        pInfo.nPackageIndex = 6;
        pInfo.eProductType = DefineEnum.PackageProductType.MagicStone;
        pInfo.eProductValue = 150;
        vPackageProductInfo.Add(pInfo);

        // nNum holds the package index of the run currently collected in vTemp. Trace: rows 0 to 6
        // carry index 0 and go into vTemp. At i = 7 the index is 1, which differs from nNum 0, so
        // the seven rows are flushed as package 0 and vTemp restarts with row 7. If a package's
        // rows were not contiguous, that index would get a second, separate record.
        int nNum = 0;

        List<DefineStruct.PackageProductInfo> vTemp = new List<DefineStruct.PackageProductInfo>();

        for (int i = 0; i < vPackageProductInfo.Count; ++i)
        {
            // The first row has nothing to compare against, so it always falls through and starts
            // the first run.
            if (i != 0)
            {
                if (vPackageProductInfo[i].nPackageIndex != nNum)
                {
                    DefineStruct.PackageProductData packageData = new DefineStruct.PackageProductData();
                    packageData.nPackageIndex = nNum;
                    packageData.bPackageBuyFlag = false;
                    packageData.PackageProductInfo = new List<DefineStruct.PackageProductInfo>();
                    // The rows are copied into a fresh list because vTemp is cleared and reused
                    // for the next package right after.
                    for (int j = 0; j < vTemp.Count; ++j)
                    {
                        packageData.PackageProductInfo.Add(vTemp[j]);
                    }

                    vPackageProductData.Add(packageData);
                    vTemp.Clear();

                    // The row that triggered the flush is the first row of the new package. It is
                    // added here and the loop continues, so it is not added again at the bottom.
                    vTemp.Add(vPackageProductInfo[i]);
                    nNum = vPackageProductInfo[i].nPackageIndex;
                    continue;
                }
            }

            vTemp.Add(vPackageProductInfo[i]);
            nNum = vPackageProductInfo[i].nPackageIndex;
        }

        // The last package never meets an index change inside the loop, so its run is flushed
        // here. vTemp is handed over directly because it is not reused after this point. On the
        // data above this produces record 6.
        if (vTemp.Count != 0)
        {
            DefineStruct.PackageProductData packageData = new DefineStruct.PackageProductData();
            packageData.nPackageIndex = nNum;
            packageData.bPackageBuyFlag = false;
            packageData.PackageProductInfo = new List<DefineStruct.PackageProductInfo>();
            packageData.PackageProductInfo = vTemp;

            vPackageProductData.Add(packageData);
        }


        // Titles are assigned by list position, which only matches package indices while the rows
        // above run 0, 1, 2 and so on without gaps.
        vPackageProductData[0].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle1");
        vPackageProductData[1].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle2");
        vPackageProductData[2].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle3");
        vPackageProductData[3].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle4");
        vPackageProductData[4].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle5");
        vPackageProductData[5].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle6");
        // Package 6 reuses the title text of package 5 with "2" appended to keep the two apart.
        vPackageProductData[6].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle6")+"2";

        // Packages 0 to 3 share one format string; its first placeholder receives 1 to 4. Packages
        // 4 to 6 take unformatted text.
        vPackageProductData[0].strPackageLittleTitle = (string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"), 1));
        vPackageProductData[1].strPackageLittleTitle = (string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"), 2));
        vPackageProductData[2].strPackageLittleTitle = (string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"), 3));
        vPackageProductData[3].strPackageLittleTitle = (string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"), 4));
        vPackageProductData[4].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle2");
        vPackageProductData[5].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle3");
        vPackageProductData[6].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle3");

        // Packages 0 to 3 receive the levels 7, 20, 40 and 70. Packages 4 to 6 all get 100000.
        vPackageProductData[0].nPackageConditionLevel = 7;
        vPackageProductData[1].nPackageConditionLevel = 20;
        vPackageProductData[2].nPackageConditionLevel = 40;
        vPackageProductData[3].nPackageConditionLevel = 70;
        vPackageProductData[4].nPackageConditionLevel = 100000;
        vPackageProductData[5].nPackageConditionLevel = 100000;
        vPackageProductData[6].nPackageConditionLevel = 100000;
    }

	//	GPAchievementData Read
	public void ReadGPAchievementData()
	{
		// Resources.Load returns null when the asset is missing, so reading txtAsset.bytes would
		// then throw a NullReferenceException.
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Google_Achievement");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		// A file shorter than four bytes makes ReadInt32 throw an EndOfStreamException. The same
		// applies to every later read that runs past the end of the data.
		Count = Br.ReadInt32();
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.GPAchievementInfo pInfo = new DefineStruct.GPAchievementInfo();
			
			pInfo.nIndex = Br.ReadInt32();
			pInfo.eType = (DefineEnum.AchievementType)Br.ReadInt32();
			// The Int16 gives the string's length in bytes, not characters. For example, a length
			// of 6 reads six bytes and decodes them as UTF-8.
			Size = Br.ReadInt16();
			pInfo.strCode = Utf8.GetString(Br.ReadBytes(Size));
			pInfo.nRewardCondition = Br.ReadInt32();
			// Completion is not stored in the file, so every entry starts as incomplete.
			pInfo.bCompleteFlag = false;
			vGPAchievementInfo.Add(pInfo);
		}
		Br.Close();
	}
	
	
	//	AchievementData Read
	public void ReadAchievementData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Achievement");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));

		int Count = -1;
		Count = Br.ReadInt32();
		
		int Num = -1;
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			// The leading Int32 of each row has to be consumed so that the fields after it line
			// up.
			Num = Br.ReadInt32();
			DefineStruct.AchievementInfo pInfo = new DefineStruct.AchievementInfo();
			pInfo.nIndex = Br.ReadInt32();
			pInfo.eRewardType = (DefineEnum.AchievementRewardType)Br.ReadInt32();
			pInfo.eType = (DefineEnum.AchievementType)Br.ReadInt32();
			pInfo.nOrder = Br.ReadInt32();
			pInfo.nRewardCount = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strName = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strText = Utf8.GetString(Br.ReadBytes(Size));
			// Only the row with index 11 has its stored maximum multiplied by 10000; for example,
			// a stored 5 becomes 50000.
			if(pInfo.nIndex == 11)
			{
				pInfo.nRewardConditionCountMax = Br.ReadInt32() * 10000;
			}
			else
			{
				pInfo.nRewardConditionCountMax = Br.ReadInt32();
			}
			
			vAchievementInfo.Add(pInfo);

			// A row is added to the dictionary only when its index equals the current entry count,
			// so only the first row of each index 0, 1, 2 and so on is kept. Trace: the dictionary
			// is empty and a row with index 0 arrives, so it is added and the count becomes 1. A
			// later row with index 0 no longer matches and is skipped. A row with index 1 matches
			// and is added. If an index is missing from the file, no later row can match again.
			if(m_vAchievementData.Count == pInfo.nIndex)
			{
				
				// A separate copy is stored whose progress counter starts at 0, apart from the
				// entry just added to vAchievementInfo.
				DefineStruct.AchievementInfo pSubInfo = new DefineStruct.AchievementInfo();
				pSubInfo.nIndex = pInfo.nIndex;
				pSubInfo.eRewardType = pInfo.eRewardType;
				pSubInfo.eType = pInfo.eType;
				pSubInfo.nOrder = pInfo.nOrder; 
				pSubInfo.nRewardCount = pInfo.nRewardCount;
				pSubInfo.strName = pInfo.strName;
				pSubInfo.strText = pInfo.strText;
				pSubInfo.nRewardConditionCount = 0;
				pSubInfo.nRewardConditionCountMax = pInfo.nRewardConditionCountMax;
				
				m_vAchievementData.Add((DefineEnum.AchievementConditionType)pSubInfo.nIndex, pSubInfo);
			}
		}
		Br.Close();
	}

	//	AchievementTitleData Read
	public void ReadAchievementTitleData()
	{
		// Each title record holds an index, the number of achievements it needs and one text
		// string.
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Title");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.AchievementTitleInfo pInfo = new DefineStruct.AchievementTitleInfo();
			pInfo.nIndex = Br.ReadInt32();
			pInfo.nNeedAchievementCount = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strText = Utf8.GetString(Br.ReadBytes(Size));
			vAchievementTitleInfo.Add(pInfo);
		}
		Br.Close();
	}
	
	
	//	StoryData Read
	public void ReadStoryData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Map_Change");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.StoryInfo pInfo = new DefineStruct.StoryInfo();
			pInfo.nIndex = Br.ReadInt32();
			// Exactly five wanted indices are read per story row; the file must store five Int32
			// values here even when fewer are used.
			pInfo.nWantedIndex = new int[5];
			pInfo.nWantedIndex[0] = Br.ReadInt32();
			pInfo.nWantedIndex[1] = Br.ReadInt32();
			pInfo.nWantedIndex[2] = Br.ReadInt32();
			pInfo.nWantedIndex[3] = Br.ReadInt32();
			pInfo.nWantedIndex[4] = Br.ReadInt32();
			pInfo.nWantedMaxCount = Br.ReadInt32();
			pInfo.nBonusGold = Br.ReadInt32();
			pInfo.nScenarioIndex = Br.ReadInt32();
			// The completion flag is runtime state and is not read from the file.
			pInfo.bCompleteFlag = false;
			// The four strings follow in the order title, text, quest text, progression, with the
			// portrait Int32 after them.
			Size = Br.ReadInt16();
			pInfo.strTitleText = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strText = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strQuestText = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strProgression = Utf8.GetString(Br.ReadBytes(Size));
			pInfo.nPortrait = Br.ReadInt32();
			vStoryInfo.Add(pInfo);
		}
		Br.Close();
	}
	
	//	SkillData Read
	public void ReadSkillData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Skill_Des");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.HeroSkillInfo pInfo = new DefineStruct.HeroSkillInfo();
			// The skill type Int32 sits between the next-level text and the unlock text, so the
			// read order here must match the file exactly.
			pInfo.nSkillIndex = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strSkillName = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strSkillText = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strSkillNextText = Utf8.GetString(Br.ReadBytes(Size));
			pInfo.nSkillType = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strSkillUnlockText = Utf8.GetString(Br.ReadBytes(Size));
			pInfo.nSkillUnlockType = Br.ReadInt32();
			pInfo.nSkillUnlockCondition = Br.ReadInt32();
			vHeroSkillInfo.Add(pInfo);
			
			// A per-skill data entry holding only the skill index is appended alongside each info
			// row. This keeps m_vHeroSkillData in the same order as vHeroSkillInfo.
			DefineStruct.HeroSkillData pSubInfo = new DefineStruct.HeroSkillData();
			pSubInfo.nIndex = pInfo.nSkillIndex;
			m_vHeroSkillData.Add(pSubInfo);
		}
		Br.Close();
	}
	
	//	SkillUpradeData Read
	public void ReadSkillUpgradeData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Skill_Upgrade");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.HeroSkillUpgradeInfo pInfo = new DefineStruct.HeroSkillUpgradeInfo();
			pInfo.nIndex = Br.ReadInt32();
			pInfo.nSkillIndex = Br.ReadInt32();
			pInfo.nSkillLevel = Br.ReadInt32();
			pInfo.nSkillUpCost = Br.ReadInt32();
			// The ability is stored in thousandths; for example, 1500 becomes 1.5f.
			pInfo.nSkillAbility = Br.ReadInt32() * 0.001f;
			pInfo.nSkillCoolTime = Br.ReadInt32();
			// Each row overwrites this slot, so it ends up holding the level of the last row read
			// for that skill. It equals the highest level only when the rows for a skill are
			// listed in ascending level order.
			SkillUpgradeMax[pInfo.nSkillIndex] = pInfo.nSkillLevel;
			vHeroSkillUpgradeInfo.Add(pInfo);
		}
		Br.Close();
	}
	
	
	//DropItemData Read
	public void ReadDropItemData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Item");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.DropItemInfo pInfo = new DefineStruct.DropItemInfo();
			pInfo.nIndex = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strItemName = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strItemText = Utf8.GetString(Br.ReadBytes(Size));
			// The same entry is appended to both vDropItemInfo and m_vHeroItemData.
			vDropItemInfo.Add(pInfo);
			m_vHeroItemData.Add(pInfo);
		}
		Br.Close();
	}
	
	//	StoreCashData Read
	public void ReadStoreCash()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Store_Cash");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.StoreCashInfo pInfo = new DefineStruct.StoreCashInfo();
			pInfo.nIndex = Br.ReadInt32();
			pInfo.nCashBase = Br.ReadInt32();
			pInfo.nRewardMagicStone = Br.ReadInt32();
			pInfo.nBonusMagicStone = Br.ReadInt32();
			// Both dollar-style prices are stored in thousandths; for example, 990 becomes 0.99f.
			// nPriceToAndroid is kept as the raw integer.
			pInfo.fPriceToiOS = Br.ReadInt32() * 0.001f;
			pInfo.nPriceToAndroid = Br.ReadInt32();
			pInfo.fPriceToAndroidUS = Br.ReadInt32() * 0.001f;
			vStoreCashInfo.Add(pInfo);
		}
		Br.Close();
	}
	
	//	StoreBuffData Read
	public void ReadStoreBuff()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Store_Buff");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.StoreBuffInfo pInfo = new DefineStruct.StoreBuffInfo();
			pInfo.nIndex = Br.ReadInt32();
			// The buff type is cast straight from the stored Int32 to BuffBuyType without any
			// range check.
			pInfo.nType = (DefineEnum.BuffBuyType)Br.ReadInt32();
			pInfo.nPrice = Br.ReadInt32();
			pInfo.nTime = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strBuffName = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strBuffText = Utf8.GetString(Br.ReadBytes(Size));
			vStoreBuffInfo.Add(pInfo);
		}
		Br.Close();
	}
	
	//	FairyData Read
	public void ReadFairyData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Fairy");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.FairyInfo pInfo = new DefineStruct.FairyInfo();
			pInfo.nIndex = Br.ReadInt32();
			pInfo.nFairyType = (DefineEnum.FairyType)Br.ReadInt32();
			pInfo.nFairyIndex = Br.ReadInt32();
			pInfo.nFairySkillType = Br.ReadInt32();
			Size = Br.ReadInt16();
			pInfo.strName = Utf8.GetString(Br.ReadBytes(Size));
			Size = Br.ReadInt16();
			pInfo.strSkillComment = Utf8.GetString(Br.ReadBytes(Size));
			// The price is the last field of a fairy record, after the two strings.
			pInfo.nFairyPrice = Br.ReadInt32();

			// The fairy with index 0 in each type starts in the Use state. All other fairies keep
			// the default purchase state of the struct.
			if(pInfo.nFairyIndex == 0)
				pInfo.ePurchaseState = DefineEnum.FairyState.Use;

			// Only the Attaker type goes to the attacker list; every other type value goes to the
			// healer list.
			if(pInfo.nFairyType == DefineEnum.FairyType.Attaker)
			{
				vAttackerFairyInfo.Add(pInfo);
			}
			else
			{
				vHealerFairyInfo.Add(pInfo);
			}
		}
		Br.Close();
	}
	
	//	PlayRewardData Read
	public void ReadPlayRewardData()
	{
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/PlayReward");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		for(int i = 0; i < Count; ++i)
		{
			DefineStruct.PlayRewardData pInfo = new DefineStruct.PlayRewardData();
			pInfo.nIndex = Br.ReadInt32();
			pInfo.nPlayTime = Br.ReadInt32();
			// Each play reward row holds a play time, a reward type cast from Int32 and a reward
			// count.
			pInfo.eRewardType = (DefineEnum.PlayRewardType)Br.ReadInt32();
			pInfo.nRewardCount = Br.ReadInt32();
			
			m_vPlayRewardData.Add(pInfo);
		}
		Br.Close();
	}

	//	TextData Read
	public void ReadTextData()
	{
		// TextManager is reset before any strings are added from the file.
		TextManager.instance.Reset();
		
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Text");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		short Size = -1;
		UTF8Encoding Utf8 = new UTF8Encoding();
		for(int i = 0; i < Count; ++i)
		{
			string strCode;
			string strText;
			
			// The row index is read only to move past it; strings are keyed by strCode.
			Br.ReadInt32();	// Index
			Size = Br.ReadInt16();
			strCode = Utf8.GetString(Br.ReadBytes(Size));
			
			// Seven localized strings follow the code in the order KR, US, ES, JP, FR, CN, TW. A
			// file with a different order would file text under the wrong language.
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.KR, strCode, strText);
			
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.US, strCode, strText);
			
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.ES, strCode, strText);
			
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.JP, strCode, strText);
			
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.FR, strCode, strText);
			
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.CN, strCode, strText);
			
			Size = Br.ReadInt16();
			strText = Utf8.GetString(Br.ReadBytes(Size));
			TextManager.instance.AddText(DefineEnum.HDCountryCode.TW, strCode, strText);
		}
		Br.Close();
		// LoadText runs only after every code has been added for all seven languages.
		TextManager.instance.LoadText();
	}
	
	public void ReadRuneData()
	{
		TextManager.instance.Reset();
		
		TextAsset	txtAsset	= (TextAsset)Resources.Load("Data/Rune");
		BinaryReader Br			= new BinaryReader(new MemoryStream(txtAsset.bytes));
		
		int Count = -1;
		Count = Br.ReadInt32();
		
		for(int i = 0; i < Count; ++i)
		{
			Br.ReadInt32();	// Index
			
			int nRuneType = Br.ReadInt32();
			// Levels are stored starting at 1 and converted to 0-based dictionary keys; for
			// example, a stored level 1 becomes key 0.
			int nRuneLevel = Br.ReadInt32() - 1;
			
			DefineStruct.RuneData pInfo = new DefineStruct.RuneData();
			pInfo.nCost = Br.ReadInt32();
			// The rune ability is stored in thousandths, as with the skill values; for example,
			// 250 becomes 0.25f.
			pInfo.fAbillity = Br.ReadInt32() * 0.001f;

			// Each rune type has its own dictionary keyed by level. Dictionary.Add throws an
			// ArgumentException if a type and level pair appears twice, and types without a case
			// are skipped.
			switch((DefineEnum.RuneType)nRuneType)
			{
			case DefineEnum.RuneType.Speed:
				m_vRuneSpeedDataList.Add (nRuneLevel, pInfo);
				break;
			case DefineEnum.RuneType.Critical:
				m_vRuneCriticalDataList.Add (nRuneLevel, pInfo);
				break;
			case DefineEnum.RuneType.Escape:
				m_vRuneEscapeDataList.Add (nRuneLevel, pInfo);
				break;
			case DefineEnum.RuneType.Attack:
				m_vRuneAttackDataList.Add (nRuneLevel, pInfo);
				break;
			case DefineEnum.RuneType.Heal:
				m_vRuneHealDataList.Add (nRuneLevel, pInfo);
				break;
			}
		}
		Br.Close();
	}
    
    /// <summary>
    /// Parameterless callback types nested in DataManager, which callers can use for achievement
    /// title, skill button, super attack and wave button events.
    /// </summary>
    public delegate void AchievementTitleDelegate();
	public delegate void SkillButtonDelegate();
	public delegate void SuperAttackSkillDelegate();
	public delegate void WaveButtonDelegate();
}
