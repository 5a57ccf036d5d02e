/*
 * Status values None, GettingPath, Complete and Error, numbered zero to three, followed by Max.
 */
namespace DefineEnum
{
	public enum NextEnum
	{
		None,
		GettingPath,
		Complete,
		Error,

		Max,
	}
}
