/*
 * Copies the float width and height onto the sibling UIWidget as rounded integers every
 * LateUpdate, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnimatedWidget : MonoBehaviour
{
	UIWidget mWidget;
	public float width = 1f;
	public float height = 1f;
	
	void OnEnable () { mWidget = GetComponent<UIWidget>(); LateUpdate(); }
	void LateUpdate ()
	{
		if (mWidget != null)
		{
			// For example, 1.6 becomes 2.
			mWidget.width   = Mathf.RoundToInt(width);
			mWidget.height  = Mathf.RoundToInt(height);
		}
	}
}
