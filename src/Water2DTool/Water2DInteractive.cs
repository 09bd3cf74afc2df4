/*
 * Declares two option enums, for clipping method and flow direction, with implicit values from
 * zero.
 */
using UnityEngine;

namespace Water2DTool
{
	public enum Water2D_ClippingMethod 
	{
		Simple,
		Complex,
	}

	public enum Water2D_FlowDirection
	{
		Up,
		Down,
		Left,
		Right
	}
}
