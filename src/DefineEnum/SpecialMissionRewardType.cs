namespace DefineEnum
{
	public enum SpecialMissionRewardType
	{
		Gold,									//골드
		MagicStone,								//마스석
		EquipWeaponMaterial,					//무기재료
		EquipArmorMaterial,						//갑옷재료
		EquipShieldMaterial,					//방패재료
		EquipHelmetMaterial,					//투구재료
		BuffAutoSkill,							//자동스킬버프
		BuffAutoSwordAttack,					//자동더블
		BuffAutoHeal,							//자동힐
		BuffGameSpeed2X,						//게임속도2배
		BuffGold2X,								//골드2배
		/// <summary>
		/// Values follow declaration order, so runes are 11 to 15; inserting entries renumbers
		/// later ones.
		/// </summary>
		RuneS,
		RuneC,
		RuneE,
		RuneA,
		RuneH
	}
}
