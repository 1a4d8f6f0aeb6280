/*
 * Debug screen that shows current memory figures and lets the user grow the managed heap on
 * demand. Each OnGUI pass reads the megabyte count from a text field, and the button allocates
 * that many megabyte blocks into a list held by the component, so the memory stays reachable.
 * Allocation failures are shown as a red message on screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MemoryCheckTest : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        // Scales the font to the screen width against a 720-pixel reference, so 10 on a 1080-wide
        // screen becomes 15.
        m_fontSize = (int)((float)(m_fontSize * Screen.width) / s_screen_Width);
   	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.richText = true;

        // Memory Text
        GUILayout.Label(MakeRichFormat("SystemMemory", MemoryUtils.GetSystemMemory().ToString()), style);
        GUILayout.Label(MakeRichFormat("GC_TotalMemory", MemoryUtils.GetGC_TotalMemory().ToString()), style);
        GUILayout.Label(MakeRichFormat("ProcessPrivate", MemoryUtils.GetProcessPrivateMemeory().ToString()), style);

        // Exception Text
        GUI.Label(new Rect((int)(Screen.width * 0.26666668f), (int)(Screen.height * 0.725f), (int)(Screen.width * 0.33333334f), (int)(Screen.height * 0.025f)), ApplyFontSize(ApplyFontColor(m_exceptionMessage, "red"), m_fontSize * 2), style);

        // Garbage MByte Size Text
        Rect garbageRect = new Rect((int)(Screen.width * 0.06666667f), (int)(Screen.height * 0.7875f), (int)(Screen.width * 0.33333334f), (int)(Screen.height * 0.025f));
        string garbageByteStr = GUI.TextField(garbageRect, m_garbageByte.ToString());

        int parsedByte;
        bool isParsed = Int32.TryParse(garbageByteStr, out parsedByte);

        // TryParse outputs 0 on failure, so a non-numeric entry resets the field to 0. The button
        // only acts when parsing succeeded.
        m_garbageByte = parsedByte;

        GUI.Label(new Rect((int)(Screen.width * 0.4333333f), (int)(Screen.height * 0.7875f), (int)(Screen.width * 0.33333334f), (int)(Screen.height * 0.025f)), ApplyFontSize(ApplyFontColor("MByte", "white"), m_fontSize), style);

        // Make Button
        if (GUI.Button(new Rect((int)(Screen.width * 0.06666667f), (int)(Screen.height * 0.8375f), (int)(Screen.width * 0.6666667f), (int)(Screen.height * 0.125f)), "Make Garbage"))
        {
            if (isParsed)
            {
                OnMakeGarbage(m_garbageByte, s_garbageBlockSize);
            }
        }
    }

    private string ApplyFontSize(string text, int fontsize)
    {
        return "<size=" + fontsize.ToString() + ">" + text + "</size>";
    }

    private string ApplyFontColor(string text, string colortext)
    {
        return "<color=" + colortext + ">" + text + "</color>";
    }

    private string MakeRichFormat(string typeString, string valueString)
    {
        string text = ApplyFontColor(typeString, "red") + " = " + ApplyFontColor(valueString, "white");
        return ApplyFontSize(text, m_fontSize);
    }

    private void OnMakeGarbage(int garbageSize, int garbageBlockSize)
    {
        Debug.Log("OnMakeGarbage : " + garbageSize);

        try
        {
            // Widening to long before multiplying keeps the product from wrapping in int, so 10
            // gives 10 × 1,048,576 = 10,485,760 bytes.
            byte[] temp = new byte[(long)garbageSize * garbageBlockSize];
            // AddRange copies the bytes into the list field. The temporary array can be collected,
            // but the list's storage remains allocated.
            m_garbageByteList.AddRange(temp);

            // Clears any earlier failure message once an allocation succeeds.
            m_exceptionMessage = string.Empty;
        }
        // A negative count, or a total past the largest array or list, fails with OverflowException.
        catch (Exception exc) when (exc is OutOfMemoryException || exc is OverflowException)
        {
            m_exceptionMessage = "Not Enough Memory!!!";

            Debug.LogException(exc);
        }
    }

    private static int s_screen_Width = 720;
    private static int s_screen_Height = 1280;

    private static int s_garbageBlockSize = 1024 * 1024;

    private string m_exceptionMessage;

    [SerializeField]
    int m_fontSize = 10;

    int m_garbageByte = 10;
    List<byte> m_garbageByteList = new List<byte>();
}
