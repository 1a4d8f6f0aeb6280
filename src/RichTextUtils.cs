/*
 * Builds Unity rich-text strings, for example MakeRichFormat("FPS", "60") returns
 * "<size=10><color=red>FPS</color> = <color=white>60</color></size>".
 */
using UnityEngine;

public class RichTextUtils
{
    public static string ApplyFontSize(string text, int fontsize)
    {
        return "<size=" + fontsize.ToString() + ">" + text + "</size>";
    }

    public static string ApplyFontColor(string text, string colortext)
    {
        return "<color=" + colortext + ">" + text + "</color>";
    }

    public static string MakeRichFormat(string typeString, string valueString, int fontSize = 10, string typeColor = "red", string valueColor = "white")
    {
        // Colours the label and value separately, then wraps the whole line in one size tag.
        string text = ApplyFontColor(typeString, typeColor) + " = " + ApplyFontColor(valueString, valueColor);
        return ApplyFontSize(text, fontSize);
    }
}
