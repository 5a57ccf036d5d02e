using UnityEngine;

namespace HDPopup
{
	/// <summary>
	/// Base of every popup. Unity messages run the popup's own steps: Awake→InitializePopup,
	/// Start→StartPopup, OnEnable→EnablePopup, OnDisable→DisablePopup, Update→UpdatePopup,
	/// LateUpdate→LateUpdatePopup. PopupManager calls CreateInit after it has set depth and position.
	/// </summary>
	public abstract class PopupBase : MonoBehaviour
	{
		public delegate void CloseDelegate();
		// Runs when the popup is closed.
		public CloseDelegate DeleteDelegate;

		// Set by the popup itself (protected, so the engine does not wire them).
		// Cached so the popup can be hidden and destroyed.
		protected GameObject m_MeObject;
		// Objects to animate (any may be null).
		protected TweenPosition m_TweenPosition;
		protected TweenRotation m_TweenRotation;
		protected TweenScale m_TweenScale;
		protected TweenAlpha m_TweenAlpha;
		protected UIPanel m_Panel;
		// Dim panel behind the popup and its sprite (toasts fade it).
		protected GameObject BackgroundObject;
		protected UISprite BackgroudnSprite;

		protected DefineEnum.PopupAnimationType m_eAppearType = DefineEnum.PopupAnimationType.Scale2;

		protected abstract void InitializePopup();
		protected virtual void CreateInit() {}
		protected abstract void StartPopup();
		protected abstract void EnablePopup();
		protected abstract void DisablePopup();
		protected abstract void UpdatePopup();
		protected abstract void LateUpdatePopup();

		void Awake()
		{
			InitializePopup();
			// The background sprite, when the popup has a "BackgroundPanel" with one.
			if (BackgroundObject != null && BackgroundObject.GetComponent<UISprite>() != null)
				BackgroudnSprite = BackgroundObject.GetComponent<UISprite>();
		}
		void Start() { StartPopup(); }
		void OnEnable() { EnablePopup(); }
		void OnDisable() { DisablePopup(); }
		void Update() { UpdatePopup(); }
		void LateUpdate() { LateUpdatePopup(); }

		void OnDestroy()
		{
			// Popups that destroy themselves (toasts) leave the stack here.
			PopupManager.Remove(this);
		}

		// PopupManager's entry into CreateInit.
		internal void CallCreateInit() { CreateInit(); }

		public void SetAppearAnimationType(DefineEnum.PopupAnimationType type)
		{
			m_eAppearType = type;
		}

		/// <summary>
		/// Shows the end state of the appear animation at once: full size, slid in to x = 0
		/// (Left/Right), y = 0 (UpDown/DownUp). Toasts keep the place they were given.
		/// </summary>
		internal void Appear()
		{
			Vector3 pos = transform.localPosition;
			switch (m_eAppearType)
			{
			case DefineEnum.PopupAnimationType.Scale1:
			case DefineEnum.PopupAnimationType.Scale2:
				pos = Vector3.zero;
				break;
			case DefineEnum.PopupAnimationType.Left:
			case DefineEnum.PopupAnimationType.Right:
				pos.x = 0f;
				break;
			case DefineEnum.PopupAnimationType.UpDown:
			case DefineEnum.PopupAnimationType.DownUp:
				pos.y = 0f;
				break;
			}
			transform.localPosition = pos;
			transform.localScale = Vector3.one;
		}

		/// <summary>
		/// Disappears at once: hides and destroys the popup, then runs DeleteDelegate.
		/// </summary>
		public void ClosePopup()
		{
			m_MeObject.SetActive(false);
			Destroy(m_MeObject);
			PopupManager.Remove(this);
			if (DeleteDelegate != null)
				DeleteDelegate();
		}
	}
}
