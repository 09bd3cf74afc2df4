/*
 * Declares four option enums for surface animation, sine waves, surface waves and control point
 * position; members take implicit values from zero in declaration order, so reordering them
 * changes their numbers.
 */
using UnityEngine;

namespace Water2DTool
{
	public enum Water2D_AnimationMethod
	{
		None,
		Follow,
		Snap,
	}

	public enum Water2D_SineWaves
	{
		SingleSineWave,
		MultipleSineWaves,
	}

	public enum Water2D_SurfaceWaves
	{
		None,
		RandomSplashes,
		SineWaves,
		ControlPoint,
	}

	public enum Water2D_ControlPointPosition
	{
		LeftEdge,
		RightEdge,
	}
}
