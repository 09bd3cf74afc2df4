/*
 * Declares the two buoyant force modes, PhysicsBased and Linear, implicitly valued zero and one.
 */
using UnityEngine;

namespace Water2DTool
{
	public enum Water2D_BuoyantForceMode 
	{
		PhysicsBased,
		Linear,
	}
}
