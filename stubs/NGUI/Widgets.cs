// Stand-in for NGUI: widgets (UIRect, UIWidget, UILabel, UISprite, UI2DSprite) that only hold their state; nothing is drawn.
using UnityEngine;

/// <summary>
/// Anything with an alpha that TweenAlpha can fade: widgets and panels.
/// </summary>
[AutoWire]
public class UIRect : MonoBehaviour
{
	float m_fAlpha = 1f;

	public virtual float alpha
	{
		get { return m_fAlpha; }
		set { m_fAlpha = value; }
	}
}

/// <summary>
/// A rectangle on the screen: size, depth and colour (alpha is the colour's alpha).
/// </summary>
public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// Sizes come from the art, which the stand-in has not got: the size stays as it is.
	public virtual void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public Font trueTypeFont;
}

/// <summary>
/// Common part of sprites: how much of the picture is shown (cool-down fills).
/// </summary>
public class UIBasicSprite : UIWidget
{
	public enum FillDirection
	{
		Horizontal,
		Vertical,
		Radial360,
	}

	public FillDirection fillDirection = FillDirection.Horizontal;
	public float fillAmount = 1f;
}

/// <summary>
/// Sprite taken from an atlas by name.
/// </summary>
public class UISprite : UIBasicSprite
{
	public string spriteName = "";
}

/// <summary>
/// Sprite showing a Unity Sprite asset.
/// </summary>
public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D;
}
