using UnityEngine;
using TorsaZa;

/// <summary>
/// Confirmation popup that asks for the game progress to be saved online.
/// </summary>
public class SaveDataPopup : HDPopup.PopupBase
{
        /// <summary>
        /// 설명
        /// </summary>
        public UILabel TextLabel;

        /// <summary>
        /// 확인 버튼
        /// </summary>
        public UILabel OkLabel;

        /// <summary>
        /// 취소 버튼
        /// </summary>
        public UILabel CancelLabel;

        protected override void InitializePopup()
        {
                //팝업을 숨기고 소멸 처리하기 위해 캐싱
                m_MeObject = gameObject;

                //애니메이션 처리할 오브젝트들 캐싱
                m_TweenPosition = GetComponentInChildren<TweenPosition>();
                m_TweenRotation = GetComponentInChildren<TweenRotation>();
                m_TweenScale = GetComponentInChildren<TweenScale>();
                m_TweenAlpha = GetComponentInChildren<TweenAlpha>();

                m_Panel = GetComponent<UIPanel>();

                // FindChild searches direct children only; without a "BackgroundPanel" child,
                // .gameObject throws.
                BackgroundObject = transform.FindChild( "BackgroundPanel" ).gameObject;

                SetAppearAnimationType( DefineEnum.PopupAnimationType.Scale2 );

                TextLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_DataSaveText");
                HDTextLanguage.TextManager.instance.SetFont( TextLabel );
                OkLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Okay");
                HDTextLanguage.TextManager.instance.SetFont( OkLabel );
                CancelLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Close");
                HDTextLanguage.TextManager.instance.SetFont( CancelLabel );
        }

        protected override void StartPopup()
        {
        }

        protected override void EnablePopup()
        {
        }

        protected override void DisablePopup()
        {
        }

        protected override void UpdatePopup()
        {
        }

        protected override void LateUpdatePopup()
        {
        }

        public void SaveClick()
        {
                // Saves first, so the snapshot holds the game as it is now (a new game has no save file yet);
                // this method does not close the popup.
                DataManager.instance.SaveDataFile();
                TorsaZa.SocialManager.instance.ActionNewGameSaveRequest();
        }
}
