/*
 * Every setter writes its property only after a null check, so a widget that a child lookup did
 * not find leaves the view unchanged.
 */
using UnityEngine;

/// <summary>
/// Sets a widget's value; a missing widget is skipped.
/// </summary>
public static class UIHelper
{
    public static void UpdateLabel(UILabel label, int value)
    {
        // Goes through the string overload with plain ToString(), so 1000 shows as "1000" without
        // FormatNum's "1,000".
        UpdateLabel(label, value.ToString());
    }

    public static void UpdateLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    public static void UpdateSlider(UISlider slider, float value)
    {
        if (slider != null)
        {
            slider.value = value;
        }
    }

    public static void UpdateSprite(UISprite sprite, string spriteName)
    {
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    public static void UpdateTexture(UITexture texture, Texture2D mainTexture)
    {
        if (texture != null)
        {
            texture.mainTexture = mainTexture;
        }
    }
}
