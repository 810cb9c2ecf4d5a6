// Stand-in for Control Freak (an asset-store package): key input handed on to the engine, and touch zones that
// the host presses and releases.
using System.Collections.Generic;
using UnityEngine;

public static class CFInput
{
	public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
}

public class TouchController : MonoBehaviour
{
	public List<TouchZone> zones = new List<TouchZone>();

	public TouchZone GetZoneOrNull(string name) { return zones.Find(z => z.name == name); }
}

public class TouchZone
{
	public string name;
	public Texture2D pressedImg, releasedImg;
	int pressedFrame = -1, releasedFrame = -1;

	// The host's touch: each edge is seen in the one frame after it.
	public void Press() { pressedFrame = Time.frameCount + 1; }
	public void Release() { releasedFrame = Time.frameCount + 1; }
	public bool JustUniPressed() { return pressedFrame == Time.frameCount; }
	public bool JustUniReleased() { return releasedFrame == Time.frameCount; }
}
