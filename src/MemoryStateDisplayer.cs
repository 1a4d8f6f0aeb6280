/*
 * Shows memory figures in debug builds only: totals captured at Awake serve as a baseline, and
 * each OnGUI pass re-samples the GC heap and process private memory, then prints both the current
 * values and their growth since that baseline.
 */
using UnityEngine;

public class MemoryStateDisplayer : MonoBehaviour
{
	void Awake()
	{
        m_systemMemory = MemoryUtils.GetSystemMemory();
        m_awake_GC_TotalMemory = MemoryUtils.GetGC_TotalMemory();
        m_awake_ProcessPrivate = MemoryUtils.GetProcessPrivateMemeory();
	}

	// Use this for initialization
	void Start ()
	{
        // Scales against a 720-pixel-wide reference, for example 15 becomes 22 on a 1080-wide
        // screen after int truncation.
        m_fontSize = (int)((float)(m_fontSize * Screen.width) / s_screen_Width);
   	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        if (Debug.isDebugBuild)
            ShowState();
    }

    void ShowState()
    {
        GUIStyle style = new GUIStyle();
        style.richText = true;

        // Sampling happens on every OnGUI call, so the figures refresh with every GUI event, not
        // just once per frame.
        UpdateData();

        ShowCurrentState(style);
        ShowUsage(style);
    }

    void UpdateData()
    {
        m_current_GC_TotalMemory = MemoryUtils.GetGC_TotalMemory();
        m_current_ProcessPrivate = MemoryUtils.GetProcessPrivateMemeory();
    }

    void ShowCurrentState( GUIStyle style )
    {
        GUILayout.Label(RichTextUtils.MakeRichFormat("SystemMemory", m_systemMemory.ToString(), m_fontSize, "red", "white"), style);
        GUILayout.Label(RichTextUtils.MakeRichFormat("GC_TotalMemory", m_current_GC_TotalMemory.ToString(), m_fontSize, "red", "white"), style);
        GUILayout.Label(RichTextUtils.MakeRichFormat("ProcessPrivate", m_current_ProcessPrivate.ToString(), m_fontSize, "red", "white"), style);
    }
    
    void ShowUsage( GUIStyle style )
    {
        GUILayout.Label("----------------------------------");

        // A negative result means less memory is in use now than when Awake ran.
        long gc_usage = m_current_GC_TotalMemory - m_awake_GC_TotalMemory;
        long ps_usage = m_current_ProcessPrivate - m_awake_ProcessPrivate;

        GUILayout.Label(RichTextUtils.MakeRichFormat("Usage GC_TotalMemory", gc_usage.ToString(), m_fontSize, "red", "white"), style);
        GUILayout.Label(RichTextUtils.MakeRichFormat("Usage ProcessPrivate", ps_usage.ToString(), m_fontSize, "red", "white"), style);
    }

    private static int s_screen_Width = 720;
    private static int s_screen_Height = 1280;

    int m_systemMemory;

    long m_awake_GC_TotalMemory;
    long m_awake_ProcessPrivate;

    long m_current_GC_TotalMemory;
    long m_current_ProcessPrivate;

    int m_fontSize = 15;
}
