/*
 * Tints a sprite by the progress bar's value, blending between neighbouring entries in colors
 * while keeping the sprite's own alpha.
 */
using UnityEngine;

/// <summary>
/// Changes the slider color based on its current value.
/// </summary>

[RequireComponent(typeof(UIProgressBar))]
[AddComponentMenu("NGUI/Examples/Slider Colors")]
public class UISliderColors : MonoBehaviour
{
	public UISprite sprite;
	public Color[] colors = new Color[]
	{
		Color.red,
		Color.yellow,
		Color.green,
	};

	UIProgressBar mBar;

	void Start ()
	{
		mBar = GetComponent<UIProgressBar>();
		Update();
	}

	void Update ()
	{
		if (sprite == null || colors.Length == 0) return;
		float val = mBar.value;

		// For example, value 0.75 with three colours gives 1.5, so index 1 and a half-way blend of
		// yellow and green.
		val *= colors.Length - 1;
		int index = Mathf.FloorToInt(val);

		Color c = colors[0];

		if (index >= 0)
		{
			if (index + 1 < colors.Length)
			{
				float factor = val - index;
				c = Color.Lerp(colors[index], colors[index + 1], factor);
			}
			else if (index < colors.Length)
			{
				// Reached at value 1, where index is the last entry.
				c = colors[index];
			}
			else c = colors[colors.Length - 1];
		}

		c.a = sprite.color.a;
		sprite.color = c;
	}
}
