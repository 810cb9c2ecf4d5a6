/*
 * Swaps the textures of a named TouchController zone between two states. Start finds the
 * controller and zone, and either missing disables the component. With autoToggle, each press, or
 * each release if toggleOnTouchEnd is set, flips state. Comparing state with cachedState also
 * applies changes made to the public state from outside.
 */
using UnityEngine;

[AddComponentMenu("ControlFreak/Extras/Touch-Zone Toggler")]
public class CFTouchZoneToggler : MonoBehaviour
{
	public TouchController ctrl;
	public string zoneName = "Pause";
	public Texture2D toggledTex, untoggledTex;
	public bool state;
	private bool cachedState = false;
	
	public bool autoToggle = false;
	public bool toggleOnTouchEnd = false; // toggle on touch start by default.

	private TouchZone targetZone;
	
	void Start()
	{
		if (ctrl == null) ctrl = this.gameObject.GetComponent<TouchController>();
		if (ctrl == null) return;
		
		targetZone = ctrl.GetZoneOrNull(zoneName);
		if (targetZone == null) return;
		SetTextures(state);
	}
	
	void Update()
	{
		if (ctrl == null || targetZone == null) return;
		if (autoToggle)
		{
			if (toggleOnTouchEnd? targetZone.JustUniReleased() : targetZone.JustUniPressed()) state = !state;
		}
		if (state != cachedState)
		{
			SetTextures(state);
		}
	}
	
	private void SetTextures(bool state)
	{
		if (ctrl == null || targetZone == null) return;
		
		// Pressed and released images get the same texture, so the zone shows the toggle state
		// rather than the touch.
		targetZone.pressedImg = targetZone.releasedImg = state? toggledTex : untoggledTex;
		this.state = cachedState = state;
	}
	
}
