// The "Title" scene builder.
using UnityEngine;

public static partial class Scenes
{
	static void BuildTitle()
	{
		GameObject root = Obj("Title");
		root.SetActive(false);
		TitleManager title = root.AddComponent<TitleManager>();
		Button(Obj("TouchArea", root), title, "TouchScreen");
		Add<UISprite>("IndicatorObject", root).spriteName = "indicator";
		root.SetActive(true);
	}
}
