// Stand-in for NGUI: RealTime (unscaled clock) and NGUIMath spring helpers.
using System;
using UnityEngine;

public static class RealTime
{
	// NGUI animates on unscaled time, so popups still move while the game is paused.
	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}

public static class NGUIMath
{
	// Share of the remaining distance a spring of `strength` covers in deltaTime seconds.
	static float SpringFactor(float strength, float deltaTime)
	{
		return 1f - (float)Math.Exp(-strength * deltaTime);
	}

	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return from + (to - from) * SpringFactor(strength, deltaTime);
	}

	// Spends part of velocity this frame: returns the offset moved, leaves the rest in velocity.
	public static Vector2 SpringDampen(ref Vector2 velocity, float strength, float deltaTime)
	{
		Vector2 moved = velocity * SpringFactor(strength, deltaTime);
		velocity = velocity - moved;
		return moved;
	}
}
