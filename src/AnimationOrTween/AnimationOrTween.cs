namespace AnimationOrTween
{
	/// <summary>
	/// Play direction. Forward is the default, reverse plays the tween backwards.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values act as a sign: -1 plays in reverse, 1 plays forward and 0 toggles.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Possible actions when tweening happens while the object is disabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// What to do with the game object after the tween is over.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These values match Direction's, so (int)DisableAfterForward equals
		/// (int)Direction.Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
