/*
 * Declares two serializable enums with explicit integer values, keeping stored numbers stable if
 * members are reordered.
 */
using UnityEngine;

[System.Serializable]
public enum FollowType
{
	Simple = 0,
	Facing = 1,
	SmoothFacing = 2,
	SmoothDamping = 3,
	Simple2D = 4,
	Facing2D = 5,
	SmoothFacing2D = 6
}

[System.Serializable]
public enum LoopType
{
	Once = 0,
	Cycled = 1,
	PingPong = 2,
	SeveralTimes = 3
}
