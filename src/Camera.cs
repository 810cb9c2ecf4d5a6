using UnityEngine;

[System.Serializable]
public enum FollowType
{
	/// <summary>
	/// Explicit values fix the numbers Unity stores for serialized fields.
	/// </summary>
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
	/// <summary>
	/// Reordering or renumbering changes what saved scenes load as.
	/// </summary>
	Once = 0,
	Cycled = 1,
	PingPong = 2,
	SeveralTimes = 3
}
