/*
 * Lists five winding rules with explicit values zero to four.
 */
namespace LibTessDotNet
{
	public enum WindingRule
	{
		EvenOdd = 0,
		NonZero = 1,
		Positive = 2,
		Negative = 3,
		AbsGeqTwo = 4,
	}
}
