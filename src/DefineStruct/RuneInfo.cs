/*
 * Two public ints, both zero on construction, with no behavior or validation.
 */
namespace DefineStruct
{
	public class RuneInfo
	{
		public int nRuneLevel;
		public int nRuneValue;
	}
}
