/*
 * Two game modes, with Single as value zero and Boss as value one.
 */
namespace DefineEnum
{
	public enum GameMode
	{
		Single,
		Boss
	}
}
