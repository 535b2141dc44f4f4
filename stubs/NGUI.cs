// Stand-in for NGUI: the label, sprite, button and slider fields that the scripts read and set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public float fillAmount = 1;
}

/// <summary>A disabled button takes no clicks.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
