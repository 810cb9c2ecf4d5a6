// Stand-in for NGUI (an asset-store package): the widget, label and input members the scripts use.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIInput : MonoBehaviour { }
