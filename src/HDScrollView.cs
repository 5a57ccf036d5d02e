/*
 * Runs an NGUI panel as a drag-and-fling scroll list that reuses a small pool of cell objects
 * across a longer data list. Call AddData for each entry, then ReUseCellInitialize to build the
 * pool and the scroll range, then AddCell for later entries. Update reads mouse button 0 each
 * frame, moves mScrollGrid while the press is inside the panel's rect, and eases it with momentum
 * after release. It then moves pool cells from one end to the other and rebinds their data as the
 * grid passes cell boundaries.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
public class HDScrollView: MonoBehaviour {

	/// <summary>
	/// 스크롤뷰의 방향
	/// </summary>
	public enum Movement
	{
		Horizontal,
		Vertical,
	}
	public enum Direction
	{
		Direction,
		Reverse,
	}
	
	private UIPanel mPanel;
	private float mResolution;
	/// <summary>
	/// Drag speed recorded at release, as the previous sample minus the latest one, so it points
	/// against the drag and is subtracted from the grid position.
	/// </summary>
	private Vector2 mMomentum = Vector2.zero;
	/// <summary>
	/// Index 0 holds the latest sampled mouse position and index 1 the sample before it; zero means
	/// not sampled yet.
	/// </summary>
	private Vector3 [] mTouchPosition = new Vector3[2];
	/// <summary>
	/// Scrollable range: total content length minus the visible clip length, so it can be negative
	/// when content is shorter than the panel.
	/// </summary>
	private Vector2 mTotalSize;
	/// <summary>
	/// Count of forward recycles done so far, which is also the data index of the first cell on
	/// screen and the pool slot (mod mCellMaxCount) to move next.
	/// </summary>
	private int mNextCellCount;
	private float mTouchTime;
	private Vector3 mDragOrigin;
	private Vector3 mTouchDefaultGridPosition;
	private bool mIsTouchStartInitialized;
	/// <summary>
	/// Touch area in the 1280-wide scaled space that Update tests mouse positions against.
	/// </summary>
	private Rect mColliderRect;
	public List<HDCellBase> mCellList;
	private List<CellData> mDataList;
	public Transform mScrollGrid;
	private Vector2 mDefaultPosition;
	public Movement mMovement;
	public Direction mDirection;
	private Vector2 mCellSize;
	private int mCellMaxCount;
	public float mMovementPower;
	public bool misTouchInScroll;
	private GameObject FootCellObject;
	public float GapX;
	public float GapY;
	private bool ScrollUse = true;
	public UIPanel basePopupPanel;

	void Reset () {
		// 스크롤뷰가 UIPanel 컴포넌트가 없을 경우 자동 추가해준다
		mPanel = this.gameObject.GetComponent<UIPanel>();
		// Reset runs when the component is added or reset in the editor, so these become the
		// defaults.
		mPanel.clipping = UIDrawCall.Clipping.SoftClip;
		mMovementPower = 4.0f;
	}
	
	void Awake () {
		if(mPanel == null)
			mPanel = this.gameObject.GetComponent<UIPanel>();

		// Scale factor into a 1280-wide layout; at a 640-pixel-wide screen it is 2, doubling mouse
		// deltas.
		mResolution = 1280f / (float)Screen.width;

		mDefaultPosition = mScrollGrid.localPosition;

		// 만약 위치 수정이 필요할 경우 수정해주시면 됩니다
		if(mMovement == Movement.Horizontal)
		{
			mDefaultPosition = Vector3.zero;
		}
		else
		{
			mDefaultPosition = Vector3.zero;
		}

		mScrollGrid.localPosition = mDefaultPosition;

		// Centres the clip region on the scaled screen, e.g. a 1280x720 screen and a 600x400 clip
		// give an inset of (340, 160), then shifts by panel position, clip offset and the Gap
		// fields.
		Vector2 difference = new Vector2(Screen.width * mResolution - mPanel.baseClipRegion.z, Screen.height * mResolution - mPanel.baseClipRegion.w);
		mColliderRect = new Rect(GapX + difference.x * 0.5f - mDefaultPosition.x + (mPanel.transform.localPosition.x + mPanel.clipOffset.x),
		                         GapY + difference.y * 0.5f - mDefaultPosition.y + (mPanel.transform.localPosition.y + mPanel.clipOffset.y),
		                         mPanel.baseClipRegion.z + (mDefaultPosition.x * 2),
		                         mPanel.baseClipRegion.w + (mDefaultPosition.y * 2));

		mCellList = new List<HDCellBase>();
		mDataList = new List<CellData>();
	}
	
	// Use this for initialization
	void Start () {
		if(mPanel == null)
			mPanel = this.gameObject.GetComponent<UIPanel>();

		mResolution = 1280f / (float)Screen.width;
	}
	
	// Update is called once per frame
	void Update () {
        float Delta = RealTime.deltaTime;

		if(!ScrollUse) return;

		// Input is ignored unless this panel's popup is the one the popup manager currently has on
		// top.
		if(basePopupPanel && basePopupPanel.startingRenderQueue + 50 != HDPopup.PopupManager.instance.PanelDepth) return;
			
		if(Input.GetMouseButton(0))
		{
			// The rect is in scaled units, so the raw mouse position is scaled the same way before
			// the test.
			if(isRectInPoint(mColliderRect, Input.mousePosition * mResolution))
			{
				misTouchInScroll = true;
				// 터치 시작
				if(mIsTouchStartInitialized == false)
				{
					mIsTouchStartInitialized = true;
					
					mDragOrigin = Input.mousePosition;
					
					for(int i=0 ; i<2 ; i++)
						mTouchPosition[i] = Vector3.zero;
					
					// Dragging is measured from the grid position at press time, so the grid
					// follows the finger without drift.
					mTouchDefaultGridPosition = mScrollGrid.localPosition;
					
					// A spring left over from a previous release would fight the drag, so it is
					// switched off.
					DisableSpring();
					
					mMomentum = Vector2.zero;
				}
				
				// 드래그 계산 시작
				mTouchTime += Time.fixedDeltaTime; // realtime 의 경우 쓸수 없는듯
				//http://forum.unity3d.com/threads/165643-How-can-i-get-Time-fixedDeltaTime-of-RealTime-fixedDeltaTime

				if(mTouchTime >= 0.01667f){
					mTouchPosition[1] = mTouchPosition[0];
					mTouchPosition[0] = Input.mousePosition;
				
					mTouchTime = 0;}
				
				Vector3 touchResultPosition = mTouchDefaultGridPosition + (Input.mousePosition - mDragOrigin) * mResolution;
				if(mMovement == Movement.Horizontal)
				{
					mScrollGrid.localPosition = new Vector3(touchResultPosition.x, mScrollGrid.localPosition.y, 0);
				}
				else 
				{
					// Vertical drags are clamped between mDefaultPosition.y and -mTotalSize.y;
					// horizontal drags are not clamped here and are pulled back by the spring
					// after release.
					if(touchResultPosition.y > mDefaultPosition.y)
					{
						mScrollGrid.localPosition = new Vector3(mDefaultPosition.x, mDefaultPosition.y, 0);
					}
					else
					if(touchResultPosition.y < -mTotalSize.y)
					{
						mScrollGrid.localPosition = new Vector3(mDefaultPosition.x, -mTotalSize.y, 0);
					}
					else
					{
						mScrollGrid.localPosition = new Vector3(mScrollGrid.localPosition.x, touchResultPosition.y, 0);
					}
				}
				
				// 포지션을 기록하는 장소가 비어 있지 않을 경우 모멘텀 벡터값을 구한다
				if(mTouchPosition[1] != Vector3.zero)
				{
					mMomentum = mTouchPosition[1] - mTouchPosition[0];
				}
				else
				{
					mMomentum = Vector3.zero;
				}
			}
		}
		else // 터치가 종료되었을 경우
		{
			Vector3 mMoveVector = Vector3.zero;
			
			// X 포지션이 바운드를 벗어나있을 경우 스프링 효과를 추가한다.
			if(mScrollGrid.localPosition.x > mDefaultPosition.x)
			{
				// Past either horizontal end, HDSpring pulls the grid back to the nearest end at
				// strength 12.
				HDSpring.Begin(mScrollGrid.gameObject, new Vector3(mDefaultPosition.x, mScrollGrid.localPosition.y, 0), 12);
			}
			else
				if(mScrollGrid.localPosition.x < -mTotalSize.x)
			{
				HDSpring.Begin(mScrollGrid.gameObject, new Vector3(-mTotalSize.x, mScrollGrid.localPosition.y, 0), 12);
			}
			
			// 모멘텀이 일정 벡터값보다 클 경우 이너시아에 대한 계산을 통해 자연스러운 이동과 제어를 구현한다
			if(mMomentum.magnitude > 0.01f)
			{
				// SpringDampen shrinks mMomentum in place by mMovementPower over this frame's time
				// and returns the offset to apply, so the fling slows to a stop.
				mMoveVector += (Vector3)NGUIMath.SpringDampen(ref mMomentum, mMovementPower, Delta);
				if(mMovement == Movement.Horizontal)
				{
					mScrollGrid.localPosition = new Vector3(mScrollGrid.localPosition.x - mMoveVector.x, mScrollGrid.localPosition.y, 0);
				}
				else
				{
					if(mScrollGrid.localPosition.y - mMoveVector.y > mDefaultPosition.y)
					{
						mScrollGrid.localPosition = new Vector3(mDefaultPosition.x, mDefaultPosition.y, 0);
						// Hitting the top end stops the fling at once; at the bottom end the
						// momentum keeps decaying while the position stays clamped.
						mMomentum = Vector3.zero;
					}
					else
					if(mScrollGrid.localPosition.y - mMoveVector.y < -mTotalSize.y)
					{
						mScrollGrid.localPosition = new Vector3(mScrollGrid.localPosition.x, -mTotalSize.y, 0);
					}
					else
					{
						mScrollGrid.localPosition = new Vector3(mScrollGrid.localPosition.x, mScrollGrid.localPosition.y - mMoveVector.y, 0);
					}
				}
			}
			else
			{
				// misTouchInScroll stays true while a fling is still moving and goes false only
				// once momentum is spent.
				misTouchInScroll = false;
			}
			
			// 터치가 종료되었을 경우 변수 리셋
			mIsTouchStartInitialized = false;
		}
		
		// 가로 스크롤의 경우
		if(mMovement == Movement.Horizontal)
		{
			// Up to three cells can be recycled per frame, so a fast fling that skips several
			// cells still catches up.
			for(int i=0 ; i<3 ; i++)
			{
				// X 포지션보다 오른쪽으로 이동햇을 경우 현재 보여지는 사이즈의 오른쪽으로 셀을 이동
				if(mScrollGrid.localPosition.x < -mCellSize.x - 50.0f -mCellSize.x*mNextCellCount)
				{
					// No data remains beyond the pool, so the rest of Update is skipped and the
					// cells stay where they are.
					if(mDataList.Count <= mNextCellCount + mCellMaxCount) return;
					
					mCellList[mNextCellCount%mCellMaxCount].transform.localPosition = new Vector3(mCellList[mNextCellCount%mCellMaxCount].transform.localPosition.x + mCellSize.x*mCellMaxCount,0,0);
					mCellList[mNextCellCount%mCellMaxCount].UpdateData(mDataList[mCellMaxCount+mNextCellCount],0);
					mNextCellCount++;
				}
				else
				{
					if(mNextCellCount > 0)
					{
						// Reverse step: with width 100 and one recycle done, x >= -150 moves slot
						// 0 back by the pool width and reloads data[0].
						if(mScrollGrid.localPosition.x >= -50.0f -mCellSize.x*mNextCellCount)
						{
							mNextCellCount--;
							mCellList[mNextCellCount%mCellMaxCount].transform.localPosition = new Vector3(mCellList[mNextCellCount%mCellMaxCount].transform.localPosition.x - mCellSize.x*mCellMaxCount,0,0);
							mCellList[mNextCellCount%mCellMaxCount].UpdateData(mDataList[mNextCellCount],0);
						}
					}
				}
			}
		}
		else // 세로 스크롤의 경우
		{
			for(int i=0 ; i<3 ; i++)
			{
				// Same slot rotation as the horizontal case, using cell height and no 50-unit
				// margin.
				if(mScrollGrid.localPosition.y < -mCellSize.y - (mCellSize.y)*mNextCellCount)
				{
					if(mDataList.Count <= mNextCellCount + mCellMaxCount) return;

					mCellList[mNextCellCount%mCellMaxCount].transform.localPosition = new Vector3(0, mCellList[mNextCellCount%mCellMaxCount].transform.localPosition.y + mCellSize.y*mCellMaxCount, 0);
					mCellList[mNextCellCount%mCellMaxCount].UpdateData(mDataList[mCellMaxCount+mNextCellCount],0);
					mNextCellCount++;
				}
				else
				{
					if(mNextCellCount > 0)
					{
						// Backward threshold sits one cell above the forward one, e.g. height 100
						// and one recycle: forward at y < -200, back at y >= -100.
						if(mScrollGrid.localPosition.y >= -(mCellSize.y*mNextCellCount))
						{
							mNextCellCount--;
							mCellList[mNextCellCount%mCellMaxCount].transform.localPosition = new Vector3(0, mCellList[mNextCellCount%mCellMaxCount].transform.localPosition.y - mCellSize.y*mCellMaxCount, 0);
							mCellList[mNextCellCount%mCellMaxCount].UpdateData(mDataList[mNextCellCount],0);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 스프링 효과를 비활성화 한다. (리셋)
	/// </summary>
	public void DisableSpring()
	{
		HDSpring sp = mScrollGrid.GetComponent<HDSpring>();
		
		if(sp != null)
		{
			sp.enabled = false;
		}
	}

	/// <summary>
	/// 재사용 스크롤 뷰를 초기화 한다.
	/// </summary>
	public void ReUseCellInitialize(GameObject CellObject, int CellCount, GameObject HeadObject = null, GameObject FootObject = null)
	{
		switch (mMovement) {
		case Movement.Vertical:
			CellObject.GetComponent<UIWidget>().width = (int)mPanel.baseClipRegion.z;
			mCellSize = new Vector2(
				CellObject.GetComponent<UIWidget>().width,
			    CellObject.GetComponent<UIWidget>().height);
			
			// Pool holds the cells that fit plus two spare, e.g. a 600-high clip with 100-high
			// cells gives 8.
			mCellMaxCount = 2 + (int)(mPanel.baseClipRegion.w / mCellSize.y);

			// Too few entries to fill the pool shrinks it and turns scrolling off; the checks
			// below turn it back on when the clip still cannot show them all at once, e.g. clip
			// 600, cell 100, CellCount 7 keeps scrolling on, CellCount 5 leaves it off.
			if( mCellMaxCount > CellCount) {
				mCellMaxCount = CellCount;
				ScrollUse = false;
			}

			// A footer takes one extra slot of space, so one more cell is allowed before scrolling
			// is needed.
			if(FootObject != null)
			{
				if(Mathf.CeilToInt(mPanel.baseClipRegion.w / mCellSize.y) <= mCellMaxCount + 1)
				{
					ScrollUse = true;
				}
			}
			
			if(FootObject == null)
			{
				if(Mathf.CeilToInt(mPanel.baseClipRegion.w / mCellSize.y) <= mCellMaxCount)
				{
					ScrollUse = true;
				}
			}
			
			for (int i = 0; i < mCellMaxCount; i++) {
				GameObject tempObject = Instantiate (CellObject);
				
				tempObject.transform.parent = mScrollGrid;
				tempObject.transform.localScale = Vector3.one;
				if (mDirection == Direction.Direction)
				{
					// Direction stacks cells downward from the grid origin; Reverse stacks them
					// upward with a half-cell offset.
					tempObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f, -(mCellList.Count * mCellSize.y), 0);
				}
				else
				{
					tempObject.transform.localPosition = new Vector3 (0, mCellSize.y * 0.5f + mCellList.Count * mCellSize.y, 0);
				}
				
				// m_index is the cell's pool slot, not the data index it shows after recycling.
				tempObject.GetComponent<HDCellBase> ().m_index = i;
				tempObject.GetComponent<HDCellBase> ().UpdateData (mDataList[i], 0);
				
				mCellList.Add (tempObject.GetComponent<HDCellBase> ());
			}
			
			mTotalSize = Vector2.zero;
			
			for (int i = 0; i < mDataList.Count; i++) {
				mTotalSize.y += mCellSize.y;
			}
			
			// Vertical footers add no length here, unlike the horizontal case.
			mTotalSize.y -= mPanel.baseClipRegion.w ;
			break;
			
		case Movement.Horizontal:
			CellObject.GetComponent<UIWidget> ().height = (int)mPanel.baseClipRegion.w;
			mCellSize = new Vector2 (
				CellObject.GetComponent<UIWidget> ().width,
				CellObject.GetComponent<UIWidget> ().height);
			mCellMaxCount = 2 + (int)(mPanel.baseClipRegion.z / mCellSize.x);

			if( mCellMaxCount > CellCount) {
				mCellMaxCount = CellCount;
				ScrollUse = false;
			}


			if(FootObject != null)
			{
				if(Mathf.CeilToInt(mPanel.baseClipRegion.z / mCellSize.x) <= mCellMaxCount + 1)
				{
					ScrollUse = true;
				}
			}

			if(FootObject == null)
			{
				if(Mathf.CeilToInt(mPanel.baseClipRegion.z / mCellSize.x) <= mCellMaxCount)
				{
					ScrollUse = true;
				}
			}

					for (int i = 0; i < mCellMaxCount; i++) {
						GameObject tempObject = Instantiate (CellObject);
	
		tempObject.transform.parent = mScrollGrid;
		tempObject.transform.localScale = Vector3.one;
		tempObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f + mCellList.Count * mCellSize.x, 0, 0);
	
		tempObject.GetComponent<HDCellBase> ().m_index = i;
		tempObject.GetComponent<HDCellBase> ().UpdateData (mDataList[i], 0);
	
		mCellList.Add (tempObject.GetComponent<HDCellBase> ());
	}

	mTotalSize = Vector2.zero;

			
			if(FootObject != null)
			{
				GameObject tempObject = Instantiate (FootObject);
				
				tempObject.transform.parent = mScrollGrid;
				tempObject.transform.localScale = Vector3.one;
				// The footer sits one cell past the last data entry, and its width extends the
				// scroll range.
				tempObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f + mDataList.Count * mCellSize.x, 0, 0);
				
				FootCellObject = tempObject;
				
				mTotalSize.x += FootObject.GetComponent<UIWidget>().width;
			}
			
			for (int i = 0; i < mDataList.Count; i++) {
				mTotalSize.x += mCellSize.x;
			}

			mTotalSize.x = mTotalSize.x - mPanel.baseClipRegion.z ;
			break;
		}
	}

	/// <summary>
	/// 스크롤뷰 컨테이너에 오브젝트를 런타임에 추가해준다.
	/// </summary>
	public void AddCell(GameObject CellObject, CellData data)
	{
		mDataList.Add (data);

		switch (mMovement) {
		case Movement.Vertical:
			// The range grows by a cell; a pool not yet full gets a cell for the new entry, placed as
			// ReUseCellInitialize places them.
			mTotalSize.y += mCellSize.y;
			// Vertical capacity is the same cells-that-fit-plus-two figure used by
			// ReUseCellInitialize.
			if(mCellList.Count < 2 + (int)(mPanel.baseClipRegion.w / mCellSize.y))
			{
				GameObject tempObject = Instantiate(CellObject);
				tempObject.transform.parent = mScrollGrid;
				tempObject.transform.localScale = Vector3.one;
				if (mDirection == Direction.Direction)
					tempObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f, -(mCellList.Count * mCellSize.y), 0);
				else
					tempObject.transform.localPosition = new Vector3 (0, mCellSize.y * 0.5f + mCellList.Count * mCellSize.y, 0);
				tempObject.GetComponent<HDCellBase>().m_index = mDataList.Count-1;
				tempObject.GetComponent<HDCellBase>().UpdateData(mDataList[mDataList.Count-1],0);
				mCellList.Add(tempObject.GetComponent<HDCellBase>());
				// Pool size tracks the cells created so far.
				mCellMaxCount = mCellList.Count;
				if(Mathf.CeilToInt(mPanel.baseClipRegion.w / mCellSize.y) <= mCellMaxCount)
				{
					ScrollUse = true;
				}
			}
			Refresh();
			break;
			
		case Movement.Horizontal:
			int cellMax = 2 + (int)(mPanel.baseClipRegion.z / mCellSize.x);
			
			// 셀오브젝트의 추가가 가능할 때
			if(mCellList.Count < cellMax)
			{
				GameObject tempObject = Instantiate(CellObject);
				
				tempObject.transform.parent = mScrollGrid;
				tempObject.transform.localScale = Vector3.one;
				
				if(FootCellObject == null)
				{
					tempObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f + (mDataList.Count - 1) * mCellSize.x, 0, 0);
				}
				else
				{
					// The new cell takes the footer's spot, and the footer then moves one cell
					// further out.
					tempObject.transform.localPosition = FootCellObject.transform.localPosition;
				}
				
				tempObject.GetComponent<HDCellBase>().m_index = mDataList.Count-1;
				tempObject.GetComponent<HDCellBase>().UpdateData(mDataList[mDataList.Count-1],0);
				
				mTotalSize.x += mCellSize.x;
				
				if(FootCellObject != null)
				{
					FootCellObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f + mDataList.Count * mCellSize.x, 0, 0);
				}
				
				mCellList.Add(tempObject.GetComponent<HDCellBase>());

				if(FootCellObject != null && mCellList.Count + 1 >= cellMax)
				{
					ScrollUse = true;
				}
				else
				{
					if(FootCellObject != null)
					{
						if(mCellList.Count + 1 >= Mathf.CeilToInt(mPanel.baseClipRegion.z / mCellSize.x))
						{
							ScrollUse = true;;
						}
					}
					
					if(FootCellObject == null)
					{
						if(mCellList.Count >= Mathf.CeilToInt(mPanel.baseClipRegion.z / mCellSize.x))
						{
							ScrollUse = true;
						}
					}
				}
				// The recycling in Update wraps over the cells made so far.
				mCellMaxCount = mCellList.Count;
			}
			else
			{
				// Pool already full: the entry is reached later through recycling, so only the
				// range and footer change.
				mTotalSize.x += mCellSize.x;
				if(FootCellObject != null)
				{
					FootCellObject.transform.localPosition = new Vector3 (mCellSize.x * 0.5f + mDataList.Count * mCellSize.x, 0, 0);
				}
			}
			
			Refresh();
			break;
		}
	}
	public void AddData(CellData data)
	{
		// Appends data without creating a cell or changing the scroll range; used to fill the list
		// before ReUseCellInitialize.
		mDataList.Add (data);
	}

	/// <summary>
	/// 콜라이더내 터치판정
	/// </summary>
	public bool isRectInPoint(Rect rect, Vector2 point)
	{
		// Edges count as inside.
		if(rect.x > point.x || rect.x + rect.width < point.x
		   || rect.y > point.y || rect.y + rect.height < point.y)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	public List<CellData> GetDataList() {
		// Returns the live list, so changes to it alter what cells load later.
		return mDataList;
	}

	public void Refresh()
	{
		// Text들 업데이트.
		for ( int i = 0 ; i < mCellList.Count ; i++ )
		{
			HDCellBase cellObject = mCellList[i].GetComponent<HDCellBase>();
			
			cellObject.Refresh();
		}
		
		if(mMovement == Movement.Horizontal)
		{
			// Pool slot i is rebound to data i, starting from slot mNextCellCount.
			for(int i=mNextCellCount ; i< mCellList.Count ; i++)
			{
				mCellList[i].UpdateData(mDataList[i], 0);
			}
		}
		else
		{
			for(int i=mNextCellCount ; i< mCellList.Count ; i++)
			{
				mCellList[i].UpdateData(mDataList[i], 0);
			}
		}
		
	}
}
