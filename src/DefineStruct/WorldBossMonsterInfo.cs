using DefineEnum;

namespace DefineStruct
{
	/// <summary>
	/// As a struct, copies share the step arrays rather than duplicating them.
	/// </summary>
	public struct WorldBossMonsterInfo
	{
		public int nIndex;				 	//몬스터 인덱스
		public MonsterType eType;			//몬스터 타입
		public int nAtt;					//몬스터 공격력
		public float fAttSpeed;				//몬스터 공격속도
		public float fCoolTime;				//몬스터 공격 딜레이
		/// <summary>
		/// nHp is long so boss HP can exceed the int limit of 2,147,483,647.
		/// </summary>
		public long nHp;					//몬스터 HP
		public int nDef;					//몬스터 방어력
		public int nCtp;					//몬스터 크리티컬확률
		public int nCt;						//몬스터 크리치컬 데미지
		public int nDex;					//몬스터 회피율
		/// <summary>
		/// nMove and nMoveAniSpeed are floats despite the n prefix.
		/// </summary>
		public float nMove;					//몬스터 이동속도
		public float nMoveAniSpeed;			//몬스터 이동 애니속도
		public int nDropItemIndex;			//몬스터 드랍 아이템 인덱스
		public int nDropItemCount;			//몬스터 드랍 아이템 갯수
		public int nDropItemPercent;		//몬스터 드랍 아이템 확률
		public int nGoldMin;				//몬스터 골드량 최소값
		public int nGoldMax;				//몬스터 골드량 최대값
		public int nShowMin;				//몬스터 등장 최소값
		public int nShowMax;				//몬스터 등장 최대값
		public float fMonsterScale;			//몬스터 크기 비율
		public string strMonsterName;		//몬스터 이름
		public string strPrefabName;		//몬스터 인게임 프리팹 이름
		public string strPrefabSkinName;	//몬스터 UI 출력용 프리팹 이름
		public string strMissilePrefabName;	//몬스터 원거리 공격 타입의 미사일 프리팹 이름
		public string strComment;			//몬스터 설명
		public string strMonsterMent;		//몬스터 대사
		public string strHeroMent;			//영웅의 대사
		public float AttRevisionValue;
		public float HpRevisionValue;
		public float GoldRevisionValue;

		public int nNeedTicketValue;
			
		public M2 WeaponMaterial;
		public M2 ArmorMaterial;
		public M2 ShieldMaterial;
		public M2 HelmetMaterial;
		public M2 SRune;
		public M2 CRune;
		public M2 ERune;
		public M2 ARune;
		public M2 HRune;
		public M2 Gold;
		public M2 MagicStone;

		/// <summary>
		/// These arrays are null in a default instance; check before indexing.
		/// </summary>
		public int[] CrayzyStep;
		public int[] RewardStep;
		public int[] TimeStep;
	}
}
