// The "Main" scene builder and the prefabs of the battle (monster, missiles, pickups, effects).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void BuildMain()
	{
		Net();
		GameObject root = Obj("Main");
		// Keeping the root inactive while it is built means the components added under it do not
		// wake yet. Their Awake and OnEnable run only at the SetActive(true) at the end, after
		// every field is set and every tab is built.
		root.SetActive(false);
		GameManager gm = root.AddComponent<GameManager>();
		gm.Hero = Add<HeroObject>("Hero", gm.CharacterParent);
		gm.Hero.gameObject.AddComponent<UISprite>().spriteName = "hero";
		// MonsterMissile hits the collider tagged "Hero": 80 x 300 user pixels (640 a unit).
		gm.Hero.gameObject.tag = "Hero";
		// Worked through: 80 / 640 = 0.125 and 300 / 640 = 0.46875, so the box is 0.125 by 0.46875
		// units.
		gm.Hero.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(80f / 640f, 300f / 640f);
		// Floors 1-5 (TreasurePopup drops on Random.Range(1, 6)).
		gm.GroundCollider2D = new Collider2D[5];
		// The objects are named Ground1..Ground5, so index i holds floor i + 1; each collider
		// keeps its default size.
		for (int i = 0; i < 5; i++) gm.GroundCollider2D[i] = Obj("Ground" + (i + 1), gm.CharacterParent).AddComponent<BoxCollider2D>();
		// This gives the five badges NewButton0..NewButton4 under TabObject.
		gm.NewButtonObject = Objects("NewButton", 5, gm.TabObject);
		foreach (GameObject badge in gm.NewButtonObject) badge.AddComponent<UISprite>().spriteName = "ui_new";
		gm.BuffButtonTimeLabel = new UILabel[5];
		gm.BuffAddPopup = Objects("BuffAddPopup", 5, root);
		gm.BuffAddPopupLabel = new UILabel[5];
		// The loop fills three parallel arrays of five: index i pairs label BuffTime i with popup
		// BuffAddPopup i and that popup's label, and each popup starts hidden.
		for (int i = 0; i < 5; i++)
		{
			gm.BuffButtonTimeLabel[i] = Label("BuffTime" + i, root, "OFF");
			gm.BuffAddPopup[i].AddComponent<UISprite>();
			gm.BuffAddPopupLabel[i] = Label("Label", gm.BuffAddPopup[i]);
			gm.BuffAddPopup[i].SetActive(false);
		}
		// The skill button list starts as an empty array rather than null.
		gm.SkillButtonList = new SkillButton[0];
		gm.StoreScrollGrid = Add<UIReuseGrid>("StoreGrid", gm.StoreScrollView.gameObject);
		Button(gm.AttackButton.gameObject, gm, "AttackButtonClick");
		Button(gm.HealButton.gameObject, gm, "HealButtonClick");
		// The chained assignment gives both buttons the same sprite.
		gm.AttackButtonSprite.spriteName = gm.HealButtonSprite.spriteName = "ui_skill_19";
		Add<UISprite>("IndicatorObject", root).spriteName = "indicator";
		BuildCharacterTab(root, gm);
		BuildSkillTab(root, gm);
		BuildEquipTab(root, gm);
		BuildAchievementTab(root, gm);
		BuildRuneButton(root, gm);
		BuildStoryTab(root, gm);
		BuildBossButton(root, gm);
		BuildStoreTab(root, gm);
		BuildMisc(root, gm);
		root.SetActive(true);
	}

	// Each screen of the Main scene is built in its own file.
	static partial void BuildCharacterTab(GameObject root, GameManager gm);
	static partial void BuildSkillTab(GameObject root, GameManager gm);
	static partial void BuildEquipTab(GameObject root, GameManager gm);
	static partial void BuildAchievementTab(GameObject root, GameManager gm);
	static partial void BuildRuneButton(GameObject root, GameManager gm);
	static partial void BuildStoryTab(GameObject root, GameManager gm);
	static partial void BuildBossButton(GameObject root, GameManager gm);
	static partial void BuildStoreTab(GameObject root, GameManager gm);
	static partial void BuildMisc(GameObject root, GameManager gm);

	/// <summary>
	/// Makes count children named name plus index; for example, ("NewButton", 5, x) gives
	/// NewButton0..NewButton4 under x. A count of zero returns an empty array.
	/// </summary>
	static GameObject[] Objects(string name, int count, GameObject parent)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Obj(name + i, parent);
		return list;
	}

	static void PrefabsMain()
	{
		Engine.MakePrefab("Prefab/Monster/Monster", go =>
		{
			go.AddComponent<UISprite>().spriteName = "monster";
			go.AddComponent<BoxCollider2D>();
			MonsterObject monster = go.AddComponent<MonsterObject>();
			monster.BossSpriteObject.AddComponent<UISprite>();
		});
		// Each name is both the prefab name under Prefab/Game/ and its sprite name (see Pickup).
		foreach (string name in new[] { "GameItem1Object", "GameItem2Object", "GameItem3Object", "GameItem4Object" })
			Pickup<ItemObject>(name);
		foreach (string name in new[] { "RuneSObject", "RuneCObject", "RuneEObject", "RuneAObject", "RuneHObject" })
			Pickup<RuneObject>(name);
		Pickup<CoinObject>("GameCoinObject");
		Pickup<CoinObject>("GameBonusCoinObject");
		Pickup<BonusMissile>("BonusObject");
		// The monsters' missiles (Monster table strMissilePrefabName).
		foreach (string name in new[] { "Arrow", "Stone" })
			Engine.MakePrefab("Prefab/Missile/" + name, go =>
			{
				// The name is lower-cased for the sprite: "Arrow" gives "missile_arrow". The
				// radius 20 / 640 = 0.03125 units. Each foreach iteration has its own name
				// variable, so each closure sees its own missile.
				go.AddComponent<UISprite>().spriteName = "missile_" + name.ToLower();
				go.AddComponent<CircleCollider2D>().radius = 20f / 640f;
				go.AddComponent<MonsterMissile>();
			});
		// This makes one prefab for each EffectType value, with the path taken from the value's
		// name; each holds only a "Text" label.
		foreach (DefineEnum.EffectType type in Enum.GetValues(typeof(DefineEnum.EffectType)))
			Engine.MakePrefab("Prefab/Effect/" + type, go => Label("Text", go));
	}

	/// <summary>
	/// For example, Pickup&lt;CoinObject&gt;("GameCoinObject") makes "Prefab/Game/GameCoinObject"
	/// with the sprite "GameCoinObject", a default-sized box collider and a CoinObject.
	/// </summary>
	static void Pickup<T>(string name) where T : Component
	{
		Engine.MakePrefab("Prefab/Game/" + name, go =>
		{
			go.AddComponent<UISprite>().spriteName = name;
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<T>();
		});
	}
}
