/*
 * Declares the two water types with explicit values: Dynamic is zero and Decorative is one.
 */
using UnityEngine;

namespace Water2DTool
{
	public enum Water2D_Type
	{
		Dynamic = 0,
		Decorative = 1,
	}
}
