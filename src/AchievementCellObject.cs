/*
 * Drives one row of a reusable achievement list, putting each achievement into one of three looks:
 * completed, ready to claim, or not yet reachable. UpdateData binds the row's AchievementCellData
 * and draws it; LateUpdate redraws whenever that data's m_bRefreshFlag is set again.
 * GetAchievementButtonClick pays the reward and redraws in place. Every path reads the same
 * DataManager entry for the row's AchieveType, and the progress markup is built in a shared
 * StringBuilder and cached on the data object. UpdateData must run before LateUpdate, the click
 * handler or ConditionCountRefresh, because it is what sets the data, the DataManager reference
 * and the builder.
 */
using UnityEngine;
using HDTextLanguage;

public class AchievementCellObject : UIReuseScrollViewCell 
{
	/// <summary>
	/// The row bound by the last UpdateData. Its m_bRefreshFlag and ConditionCountText are shared
	/// with whoever else holds the data object. While this is null, LateUpdate does nothing.
	/// </summary>
	public AchievementCellData m_nCellData = null;

	/// <summary>
	/// Scene or prefab references. Awake and the draw paths use them without null checks, so each
	/// one must be wired.
	/// </summary>
	public UILabel	NameLabel			= null;
	public UILabel	TextLabel			= null;
	public UIButton	GetAchievementButton = null;
	public UILabel	GetAchievementLabel = null;
	public UILabel	RewardCountLabel	= null;
	public UISprite EquipSprite			= null;
	public UILabel	ConditionCountLabel	= null;
	public GameObject AchievementCompleteObject = null;
	public GameObject ImpossibleButton = null;
	public UILabel ImpossibleLabel = null;

	public UILabel GoldLabel = null;
	public UILabel GetLabel = null;

	/// <summary>
	/// Working copies of the current count and the target. They are compared only inside the method
	/// that just set them and are never read anywhere else.
	/// </summary>
	private long NowValue = 0;
	private long MaxValue = 0;

	/// <summary>
	/// Set in Awake and set again in UpdateData, so it is already in place before any draw or click
	/// path uses it.
	/// </summary>
	private DataManager DM = null;
	/// <summary>
	/// Created on the first UpdateData and then reused for every progress-markup rebuild.
	/// LateUpdate, GetAchievementButtonClick and ConditionCountRefresh all expect it to exist
	/// already.
	/// </summary>
	private System.Text.StringBuilder sb = null;


	/// <summary>
	/// Sets the fixed captions and applies the language font to each label once per instance. Text
	/// that depends on the row is written later by the draw paths.
	/// </summary>
	private void Awake () 
	{
		this.DM = DataManager.instance; 
	
		GoldLabel.text = HDTextLanguage.TextManager.instance.GetText("Gold");
		GetLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Get");

		HDTextLanguage.TextManager.instance.SetFont(GoldLabel);
		HDTextLanguage.TextManager.instance.SetFont(GetLabel);
		HDTextLanguage.TextManager.instance.SetFont(TextLabel);
		HDTextLanguage.TextManager.instance.SetFont(NameLabel);
		HDTextLanguage.TextManager.instance.SetFont(RewardCountLabel);
		HDTextLanguage.TextManager.instance.SetFont(GetAchievementLabel);
		HDTextLanguage.TextManager.instance.SetFont(ImpossibleLabel);
	}

	/// <summary>
	/// Handles refresh requests raised after binding. When something sets m_bRefreshFlag on the
	/// bound data, the next LateUpdate clears the flag first, so the redraw runs once, then
	/// rebuilds the cached progress text and picks the look again.
	/// </summary>
	void LateUpdate()
	{
		if (this.m_nCellData != null && this.m_nCellData.m_bRefreshFlag == true) 
		{
			this.m_nCellData.m_bRefreshFlag = false;

			// Empties the shared builder so text from the previous rebuild is not appended to.
			this.sb.Remove(0, this.sb.Length);
			// Uses NGUI colour tags: [RRGGBB] starts a colour and [-] ends it. With a current
			// count of 3 and a target of 10, the result is
			// "[683024]([-][FF0000]3[-][683024]/10)[-]", which shows as "(3/10)" with only the 3
			// in the second colour.
			this.sb.Append("[683024]");
			this.sb.Append("(");
			this.sb.Append("[-]");
			this.sb.Append("[FF0000]");
			this.sb.Append(DM.GetAchievementNowCount(this.m_nCellData.AchieveType));
			this.sb.Append("[-]");
			this.sb.Append("[683024]");
			this.sb.Append("/");
			this.sb.Append(DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
			this.sb.Append(")");
			this.sb.Append("[-]");
			
			// Caches the markup on the data object. That way an UpdateData without the refresh
			// flag, or a recycled cell, can show the progress again without rebuilding it.
			this.m_nCellData.ConditionCountText		= this.sb.ToString();
			this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;

			this.MaxValue	= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
			this.NowValue	= DM.GetAchievementNowCount(this.m_nCellData.AchieveType);

			// The completed state takes priority over the count comparison. A claimed achievement
			// shows the completion object even if its count is still at or above the target.
			if( DataManager.instance.GetAchievementCompleteFlag(this.m_nCellData.AchieveType) == true )
			{
				this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
				if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
				{
					// For TotalPlayTime, the target is divided by 60 before it goes into the
					// localized sentence. The value is integral, since it is assigned to a long
					// elsewhere, so the division truncates: 3600 gives 60 and 90 gives 1.
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
				}
				else
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
				}
				
				// In the completed state this fixed text replaces the cached markup, whatever the
				// real target is.
				this.ConditionCountLabel.text	= "(100/100)";
				
				this.GetAchievementButton.gameObject.SetActive(false);
				this.AchievementCompleteObject.SetActive(true);
				this.ImpossibleButton.SetActive(false);
			}
			else
			{
				// Reached but not yet claimed: the count is at or above the target, so only the
				// claim button is shown. Equal values count as reached, so 10 of 10 is claimable.
				if (this.NowValue >= this.MaxValue)
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					// The gold reward is formatted with the shared gold format string from
					// CommonHeader.
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.MaxValue					= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
					this.ImpossibleButton.SetActive(false);
					this.GetAchievementButton.gameObject.SetActive(true);
					this.AchievementCompleteObject.SetActive(false);
				}
				else
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					// Below the target, the placeholder button's label is filled with the reward
					// amount, through the localized format "AchievementCell_ButtonText1".
					this.ImpossibleLabel.text		= string.Format(HDTextLanguage.TextManager.instance.GetText("AchievementCell_ButtonText1"), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					// Exactly one of the three state objects ends up active in each branch. Any
					// new state has to switch off the other two in the same way.
					this.ImpossibleButton.SetActive(true);
					this.GetAchievementButton.gameObject.SetActive(false);
					this.AchievementCompleteObject.SetActive(false);
				}
			}
		}
	}


	/// <summary>
	/// Called by the reusable scroll view when this cell is bound to a row, including when a
	/// recycled cell is given a different row.
	/// </summary>
	public override void UpdateData( IReuseCellData CellData )
	{
        // Data of any other IReuseCellData type is ignored, and the cell keeps its previous
        // binding and look.
        AchievementCellData data = CellData as AchievementCellData;
        if (data == null)
        {
            return;
        }
        this.m_nCellData = data;

		this.DM = DataManager.instance;

		// Creates the builder here so it exists before the first LateUpdate can see a non-null
		// m_nCellData.
		if (this.sb == null)
		{
			this.sb = new System.Text.StringBuilder();
		}
		
		// When the flag is set, the progress markup is rebuilt from live counts. When it is not
		// set, the branch further down reuses the ConditionCountText already cached on the data.
		// Clearing the flag here also stops the same LateUpdate from redrawing again.
		if( this.m_nCellData.m_bRefreshFlag == true )
		{
			this.m_nCellData.m_bRefreshFlag = false;
			// A completed row skips the markup rebuild, because its progress text is replaced by
			// "(100/100)" anyway.
			if( DataManager.instance.GetAchievementCompleteFlag(this.m_nCellData.AchieveType) == true )
			{
				this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
				if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
				}
				else
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
				}
				this.ConditionCountLabel.text	= "(100/100)";

				this.AchievementCompleteObject.SetActive(true);
				this.GetAchievementButton.gameObject.SetActive(false);
				this.ImpossibleButton.SetActive(false);
			}
			else
			{
				this.sb.Remove(0, this.sb.Length);
				this.sb.Append("[683024]");
				this.sb.Append("(");
				this.sb.Append("[-]");
				this.sb.Append("[FF0000]");
				this.sb.Append(DM.GetAchievementNowCount(this.m_nCellData.AchieveType));
				this.sb.Append("[-]");
				this.sb.Append("[683024]");
				this.sb.Append("/");
				this.sb.Append(DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
				this.sb.Append(")");
				this.sb.Append("[-]");
				
				this.m_nCellData.ConditionCountText		= this.sb.ToString();
				this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
				
				// NowValue is read from DataManager again rather than parsed from the markup, so
				// the state choice always uses the live count.
				this.MaxValue	= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
				this.NowValue	= DM.GetAchievementNowCount(this.m_nCellData.AchieveType);

				if (this.NowValue >= this.MaxValue)
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.MaxValue					= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
					this.ImpossibleButton.SetActive(false);
					this.GetAchievementButton.gameObject.SetActive(true);
					this.AchievementCompleteObject.SetActive(false);
				}
				else
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text				= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					this.ImpossibleLabel.text		= string.Format(HDTextLanguage.TextManager.instance.GetText("AchievementCell_ButtonText1"), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.ImpossibleButton.SetActive(true);
					this.GetAchievementButton.gameObject.SetActive(false);
					this.AchievementCompleteObject.SetActive(false);
				}
			}
		}
		else
		{
			// Path without a refresh: the look is still chosen from live DataManager state, but
			// the progress label shows whatever text was cached on the data by an earlier rebuild.
			if( DataManager.instance.GetAchievementCompleteFlag(this.m_nCellData.AchieveType) == true )
			{
				this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
				if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
				}
				else
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
				}
				this.ConditionCountLabel.text	= "(100/100)";

				this.AchievementCompleteObject.SetActive(true);
				this.GetAchievementButton.gameObject.SetActive(false);
				this.ImpossibleButton.SetActive(false);
			}
			else
			{
				// The cached text can be behind the live count used just below, so the progress
				// label and the button state can disagree until a refresh is requested.
				this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
				
				this.MaxValue	= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
				this.NowValue	= DM.GetAchievementNowCount(this.m_nCellData.AchieveType);

				if (this.NowValue >= this.MaxValue)
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.MaxValue					= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
					this.ImpossibleButton.SetActive(false);
					this.GetAchievementButton.gameObject.SetActive(true);
					this.AchievementCompleteObject.SetActive(false);
				}
				else
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					this.ImpossibleLabel.text		= string.Format(HDTextLanguage.TextManager.instance.GetText("AchievementCell_ButtonText1"), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.ImpossibleButton.SetActive(true);
					this.GetAchievementButton.gameObject.SetActive(false);
					this.AchievementCompleteObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Claim handler for the reward button. It expects UpdateData to have bound a row first. After
	/// paying out, it redraws the cell immediately, without waiting for a refresh flag.
	/// </summary>
	public void GetAchievementButtonClick()
	{
		// Pays out only when the entry's bCompleteFlag is false and the live count has reached the
		// target. A repeated click after a successful claim is expected to fail the first test and
		// do nothing.
		if ((DM.m_vAchievementData[this.m_nCellData.AchieveType].bCompleteFlag == false) && (DM.GetAchievementNowCount(this.m_nCellData.AchieveType) >= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax))
		{
			// Starts the coin effect using the button's GameObject, passed along with the reward
			// amount, before the reward call that may change the entry's state.
			DM.AchievementCreateCoin(DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount, this.GetAchievementButton.gameObject);
			// After this call, the completion flag and count are read again below, so the redraw
			// shows whatever state this call left behind.
			DM.GetAchievementReward(this.m_nCellData.AchieveType);

			this.sb.Remove(0, this.sb.Length);
			this.sb.Append("[683024]");
			this.sb.Append("(");
			this.sb.Append("[-]");
			this.sb.Append("[FF0000]");
			this.sb.Append(DM.GetAchievementNowCount(this.m_nCellData.AchieveType));
			this.sb.Append("[-]");
			this.sb.Append("[683024]");
			this.sb.Append("/");
			this.sb.Append(DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
			this.sb.Append(")");
			this.sb.Append("[-]");
			
			// The progress text is cached here for later binds. The completed branch below
			// overwrites the label with "(100/100)" instead.
			this.m_nCellData.ConditionCountText		= this.sb.ToString();

			// This normally takes the completed branch after a claim. The other two branches
			// handle an entry that GetAchievementReward left incomplete.
			if( DataManager.instance.GetAchievementCompleteFlag(this.m_nCellData.AchieveType) == true )
			{
				this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
				if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
				}
				else
				{
					this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
				}
				this.ConditionCountLabel.text	= "(100/100)";

				this.AchievementCompleteObject.SetActive(true);
				this.GetAchievementButton.gameObject.SetActive(false);
				this.ImpossibleButton.SetActive(false);
			}
			else
			{
				// Same comparison as the guard, rechecked against the count as it stands after the
				// reward call.
				if (DM.GetAchievementNowCount(this.m_nCellData.AchieveType) >= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax)
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.MaxValue					= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
					this.AchievementCompleteObject.SetActive(false);
					this.GetAchievementButton.gameObject.SetActive(true);
					this.ImpossibleButton.SetActive(false);
				}
				else
				{
					this.NameLabel.text				= HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strName);
					if (this.m_nCellData.AchieveType == DefineEnum.AchievementConditionType.TotalPlayTime)
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), (DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax / 60));
					}
					else
					{
						this.TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(DM.m_vAchievementData[this.m_nCellData.AchieveType].strText), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
					}
					this.ConditionCountLabel.text	= this.m_nCellData.ConditionCountText;
					this.RewardCountLabel.text		= string.Format(CommonHeader.GetInstance().GoldFormat, DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
					
					this.MaxValue					= DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax;
					this.AchievementCompleteObject.SetActive(false);
					this.GetAchievementButton.gameObject.SetActive(false);
					// The placeholder button and its reward label are set here in the reverse
					// order of the draw paths. The result is the same.
					this.ImpossibleButton.SetActive(true);
					this.ImpossibleLabel.text		= string.Format(HDTextLanguage.TextManager.instance.GetText("AchievementCell_ButtonText1"), DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardCount);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the same progress markup as the other paths into the shared builder, from the live
	/// count and target. It does not store the result in the cell data or assign it to a label. It
	/// needs sb, DM and m_nCellData, which UpdateData sets.
	/// </summary>
	public void ConditionCountRefresh()
	{
		this.sb.Remove(0, this.sb.Length);
		this.sb.Append("[683024]");
		this.sb.Append("(");
		this.sb.Append("[-]");
		this.sb.Append("[FF0000]");
		this.sb.Append(DM.GetAchievementNowCount(this.m_nCellData.AchieveType));
		this.sb.Append("[-]");
		this.sb.Append("[683024]");
		this.sb.Append("/");
		this.sb.Append(DM.m_vAchievementData[this.m_nCellData.AchieveType].nRewardConditionCountMax);
		this.sb.Append(")");
		this.sb.Append("[-]");
	}
}
