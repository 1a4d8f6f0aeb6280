/*
 * Static helpers for GameObject hierarchies and colours.
 */
using UnityEngine;

public class SystemUtil
{
    public static void SetLayerOnAll(GameObject obj, int layer)
    {
        // Passing true includes inactive children, and the object itself is part of the result.
        foreach (Transform trans in obj.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = layer;
        }
    }

    public static string ChangeColorValue(Color color)
    {
        // Channels are truncated, not rounded, and alpha is dropped, so (1, 0.5, 0) yields
        // "FF7F00".
        string red = string.Format("{0:X2}", (int)(color.r * 255));
        string green = string.Format("{0:X2}", (int)(color.g * 255));
        string blue = string.Format("{0:X2}", (int)(color.b * 255));

        return red + green + blue;
    }
}
