// Stand-in for NGUI: the label, sprite, button and slider fields that the scripts read and set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	float fill = 1;
	public string spriteName = string.Empty;
	public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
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
