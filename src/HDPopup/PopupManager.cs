using System.Collections.Generic;
using UnityEngine;

namespace HDPopup
{
	/// <summary>
	/// Opens popups from Resources "Prefab/Popup/" + PopupType under its own object and stacks them:
	/// each new popup's panel draws 50 render-queue steps above the one below.
	/// </summary>
	public class PopupManager : MonoBehaviour
	{
		static PopupManager _instance;
		public static PopupManager instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<PopupManager>();
					if (_instance == null)
						_instance = new GameObject("PopupManager").AddComponent<PopupManager>();
				}
				return _instance;
			}
		}

		const int StartDepth = 100;
		const int StartRenderQueue = 3100;

		// Open popups, bottom first.
		List<PopupBase> m_vPopupList = new List<PopupBase>();

		// Set by whoever opens EquipBuyPopup.
		public DefineEnum.EquipmentBuyPaymentType eEquipmentBuymethod;

		// Render queue above the top popup (the top popup's startingRenderQueue + 50).
		public int PanelDepth
		{
			get
			{
				if (m_vPopupList.Count == 0) return StartRenderQueue;
				return m_vPopupList[m_vPopupList.Count - 1].GetComponent<UIPanel>().startingRenderQueue + 50;
			}
		}

		void OnDestroy()
		{
			if (_instance == this) _instance = null;
		}

		internal static void Remove(PopupBase popup)
		{
			if (_instance != null) _instance.m_vPopupList.Remove(popup);
		}

		/// <summary>
		/// Overlap and Push stack on top; PrevDelete first closes the current top popup.
		/// </summary>
		public GameObject CreatePopup(DefineEnum.PopupType type, DefineEnum.PopupAddType addType)
		{
			if (addType == DefineEnum.PopupAddType.PrevDelete && m_vPopupList.Count > 0)
				m_vPopupList[m_vPopupList.Count - 1].ClosePopup();

			int renderQueue = PanelDepth;
			GameObject obj = Instantiate(Resources.Load("Prefab/Popup/" + type) as GameObject);
			obj.name = type.ToString();
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;

			UIPanel panel = obj.GetComponent<UIPanel>();
			panel.depth = StartDepth + m_vPopupList.Count * 10;
			panel.startingRenderQueue = renderQueue;

			PopupBase popup = obj.GetComponent<PopupBase>();
			m_vPopupList.Add(popup);
			popup.Appear();
			popup.CallCreateInit();
			return obj;
		}

		public GameObject CreateTextPopup(string text, DefineEnum.PopupAddType addType)
		{
			GameObject obj = CreatePopup(DefineEnum.PopupType.TextPopup, addType);
			obj.GetComponent<TextPopup>().TextLabel.text = text;
			return obj;
		}

		public GameObject CreateToast(string text)
		{
			GameObject obj = CreatePopup(DefineEnum.PopupType.ToastPopup, DefineEnum.PopupAddType.Overlap);
			obj.GetComponent<ToastPopup>().TextLabel.text = text;
			return obj;
		}

		public void CloseAllPopup()
		{
			foreach (PopupBase popup in m_vPopupList.ToArray())
				popup.ClosePopup();
		}

		// Game reset: removes every popup without running their close delegates.
		public void PopupReset()
		{
			foreach (PopupBase popup in m_vPopupList)
				Destroy(popup.gameObject);
			m_vPopupList.Clear();
			eEquipmentBuymethod = DefineEnum.EquipmentBuyPaymentType.None;
		}
	}
}
