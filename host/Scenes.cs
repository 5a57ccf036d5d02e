// The scene builders ("Logo", "Title", "Main") and the prefabs, wired as the scenes would be.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
	static string s_Server;

	public static void Register(string serverUrl)
	{
		s_Server = serverUrl;
		Engine.RegisterScene("Logo", BuildLogo);
		Engine.RegisterScene("Title", BuildTitle);
		Engine.RegisterScene("Main", BuildMain);
		RegisterPrefabs();
	}

	public static void Start()
	{
		SceneManager.LoadScene("Logo");
		Engine.Frame();
	}

	// A child object under parent (or a root), inactive roots are built first and then switched on.
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	// A tab's toggle, shown with a sprite of its name: the tab starts hidden and follows the toggle; opened then
	// runs (rows built on the first opening are named there).
	static void TabButton(string name, GameObject root, GameObject tab, Action opened = null)
	{
		UIToggle toggle = Add<UIToggle>(name, root);
		toggle.gameObject.AddComponent<UISprite>().spriteName = name;
		tab.SetActive(false);
		toggle.onChange.Add(new EventDelegate(() =>
		{
			tab.SetActive(toggle.value);
			if (toggle.value && opened != null) opened();
		}));
	}

	// A button on go that calls target.method when tapped.
	static UIButton Button(GameObject go, MonoBehaviour target, string method)
	{
		UIButton button = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
		button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	static void Net()
	{
		HDNetwork.NetworkManager.instance.DefaultURL = s_Server;
	}

	static void BuildLogo()
	{
		Net();
		GameObject root = Obj("Logo");
		root.SetActive(false);
		LogoManager logo = root.AddComponent<LogoManager>();
		logo.LogoAlpha.gameObject.AddComponent<UISprite>().spriteName = "logo";
		root.SetActive(true);
	}

	// Popup wiring by type, filled by each screen's Prefabs* method before the popup prefabs are made.
	static readonly Dictionary<DefineEnum.PopupType, Action<GameObject>> s_Popups = new Dictionary<DefineEnum.PopupType, Action<GameObject>>();

	// One prefab a popup class (DefineEnum.PopupType): a panel, its "BackgroundPanel" and the popup's own widgets.
	static void RegisterPrefabs()
	{
		PrefabsMain();
		PrefabsTitle(); PrefabsCharacter(); PrefabsSkill(); PrefabsEquip(); PrefabsAchievement(); PrefabsRune();
		PrefabsStory(); PrefabsBoss(); PrefabsStore(); PrefabsMisc();
		foreach (DefineEnum.PopupType type in Enum.GetValues(typeof(DefineEnum.PopupType)))
		{
			Type popup = Array.Find(typeof(DataManager).Assembly.GetTypes(), t => t.Name == type.ToString());
			Engine.MakePrefab("Prefab/Popup/" + type, go =>
			{
				go.AddComponent<UIPanel>();
				Add<UISprite>("BackgroundPanel", go).alpha = type == DefineEnum.PopupType.BossToastPopup ? 1f : 0.733f;
				go.AddComponent(popup);
				Action<GameObject> wire;
				if (s_Popups.TryGetValue(type, out wire)) wire(go);
			});
		}
	}

	static partial void PrefabsTitle();
	static partial void PrefabsCharacter();
	static partial void PrefabsSkill();
	static partial void PrefabsEquip();
	static partial void PrefabsAchievement();
	static partial void PrefabsRune();
	static partial void PrefabsStory();
	static partial void PrefabsBoss();
	static partial void PrefabsStore();
	static partial void PrefabsMisc();
}
