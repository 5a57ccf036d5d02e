/*
 * Shows a popup with one cell per rune type and an "x{n}" label with each rune's current value.
 * InitializePopup sets fonts and localized text, fills the labels from DataManager's rune info and
 * caches those values, then creates the cells, stacks them and registers them with ListManager
 * under the Rune list type. Each update, DataUpdate compares the cache with DataManager and
 * rewrites only the labels that changed. Disabling the popup removes the Rune list from
 * ListManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class RunePopup : HDPopup.PopupBase
{
        /// <summary>
        /// 상위 강함정보에 대한 타이틀 라벨
        /// </summary>
        public UILabel TitleLabel;

        /// <summary>
        /// 한줄 설명 라벨
        /// </summary>
        public UILabel TextLabel;

        /// <summary>
        /// 세부 정보 제목 라벨
        /// </summary>
        public UILabel AbilityLabel;

        /// <summary>
        /// 컨텐츠 셀 들이 뿌려질 패널
        /// </summary>
        public UIPanel CellPanel;

        /// <summary>
        /// 컨텐츠 셀 정보
        /// </summary>
        public GameObject CellObject;
        // 컨텐츠 셀들이 들어갈 리스트
        List<GameObject> CellObjectList;

        public DefineEnum.FairyType eFairyType;

        /// <summary>
        /// 항목에 대한 레이블들
        /// </summary>
        public UILabel[] RuneValueLabel;
        /// <summary>
        /// Cached rune values, one slot per rune type, indexed like RuneValueLabel; a label array
        /// longer than RuneType.Max would run past this array.
        /// </summary>
        int[] RuneValue = new int[(int)DefineEnum.RuneType.Max];
        string formatString = "x{0}";


        protected override void InitializePopup()
        {
                // 팝업을 숨기고 소멸 처리하기 위해 캐싱
                m_MeObject = gameObject;

                SetAppearAnimationType( DefineEnum.PopupAnimationType.Left );

                HDTextLanguage.TextManager.instance.SetFont( TitleLabel );
                HDTextLanguage.TextManager.instance.SetFont( TextLabel );
                HDTextLanguage.TextManager.instance.SetFont( AbilityLabel );

                TitleLabel.text = HDTextLanguage.TextManager.instance.GetText( "RunePopupTitleText" );
                TextLabel.text = HDTextLanguage.TextManager.instance.GetText( "RunePopupLittleText" );
                AbilityLabel.text = HDTextLanguage.TextManager.instance.GetText( "RunePopupLittleText" ); ;
                
                for ( int i = 0; i < RuneValueLabel.Length; i++ )
                {
                        HDTextLanguage.TextManager.instance.SetFont( RuneValueLabel[i] );
                        // The label index is cast straight to a rune type, so labels must be
                        // ordered like the RuneType enum.
                        RuneValueLabel[i].text = string.Format( formatString, DataManager.instance.m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue );
                        // Caching the shown value lets DataUpdate skip labels whose value has not
                        // changed.
                        RuneValue[i] = DataManager.instance.m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue;
                }

                // 셀 추가
                CellObjectList = new List<GameObject>();
                for ( int i = 0; i < (int)DefineEnum.RuneType.Max; ++i )
                {
                        GameObject obj = Instantiate( CellObject );
                        // Each cell gets its rune type, its index and this popup.
                        obj.GetComponent<RuneCellObject>().DataSetting( (DefineEnum.RuneType)i, i, this );
                        obj.SetActive( true );
                        obj.transform.parent = CellPanel.transform;
                        obj.transform.localScale = Vector3.one;
                        // Every cell starts at the panel origin; CellRePosition then moves all but
                        // the first one downward from there.
                        obj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
                        // Width is 98% of 720 scaled by FixedRatio, truncated to int; with
                        // FixedRatio 1 it is 705.6, stored as 705.
                        obj.GetComponent<UIWidget>().width = (int)( 720.0f * Util.instance.FixedRatio * 0.98f );
                        CellObjectList.Add( obj );
                }

                // 스크롤 뷰 리포지션
                CellPanel.GetComponent<UIScrollView>().ResetPosition();

                // 셀 리포지션
                CellRePosition();

                // 리스트 매니저에 저장
                ListManager.GetInstance().addList(DefineEnum.ListViewType.Rune, CellObjectList);
        }

        protected override void CreateInit()
        {
                // 패널 깊이 정리
                CellPanel.depth = this.GetComponent<UIPanel>().depth+1;
                // The cell panel is set one depth above this popup's panel, and its render queue
                // starts 20 above the popup's.
                CellPanel.startingRenderQueue = this.GetComponent<UIPanel>().startingRenderQueue + 20;
                // 위치 보정
                transform.localPosition = new Vector3( transform.localPosition.x, -287.0f, 0 );
        }

        protected override void StartPopup()
        {
        }

        protected override void EnablePopup()
        {
        }

        protected override void DisablePopup()
        {
                // Pairs with the addList call in InitializePopup.
                ListManager.GetInstance().deleteList( DefineEnum.ListViewType.Rune );
        }

        protected override void UpdatePopup()
        {
                DataUpdate();
        }

        protected override void LateUpdatePopup()
        {
        }

        public void DataUpdate()
        {
                for ( int i = 0; i < RuneValueLabel.Length; i++ )
                {
                        // Only a changed value triggers a string.Format and label update, so
                        // unchanged frames do no text work.
                        if ( RuneValue[i] != DataManager.instance.m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue )
                        {
                                RuneValueLabel[i].text = string.Format( formatString, DataManager.instance.m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue );
                                RuneValue[i] = DataManager.instance.m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue;
                        }
                }
        }

        void CellRePosition()
        {
                // The loop starts at 1 so the first cell keeps its position. Each cell's centre
                // sits half the previous height, half its own height and an 8-unit gap below the
                // previous centre; with the previous cell at y = 0 and both heights 100, the next
                // goes to 0 - 50 - 58 = -108.
                for ( int i = 1; i < CellObjectList.Count; i++ )
                {
                        CellObjectList[i].transform.localPosition = new Vector3( 0.0f, CellObjectList[i - 1].transform.localPosition.y - CellObjectList[i - 1].GetComponent<UIWidget>().height * 0.5f - ( CellObjectList[i].GetComponent<UIWidget>().height * 0.5f + 8.0f ), 0.0f );
                }
        }
}
