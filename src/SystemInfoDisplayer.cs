/*
 * Measures frame rate in two ways and sends both to ConstantLogDisplayer each frame under the keys
 * "FPS" and "FPS2", adding that component at Start if no instance exists and removing both keys on
 * destroy.
 */
using UnityEngine;

public class SystemInfoDisplayer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    if (ConstantLogDisplayer.Instance == null)
        {
            gameObject.AddComponent<ConstantLogDisplayer>();
        }
	}

    void OnDestroy()
    {
        if (ConstantLogDisplayer.Instance != null)
        {
            ConstantLogDisplayer.Instance.RemoveLog("FPS");
            ConstantLogDisplayer.Instance.RemoveLog("FPS2");
        }
    }

    // Update is called once per frame
    void Update()
    {
        UpdateFPS();
    }

    void UpdateFPS()
    {
        float realTimeSinceStartUp = Time.realtimeSinceStartup;
        float interval = realTimeSinceStartUp - m_lastFPS_Update;

        // The current frame is counted before the check, so it is included in the average.
        m_FPS_UpdateCount++;
        if (interval > FPS2_UPDATE_INTERVAL)
        {
            // m_FPS reflects only the single frame at the sample point, while m_FPS2 averages
            // every frame counted since the previous sample, for example 31 frames over 0.52 s
            // gives about 59.6.
            m_FPS = 1f / Time.deltaTime;
            m_FPS2 = m_FPS_UpdateCount / interval;
            m_FPS_UpdateCount = 0;
            m_lastFPS_Update = realTimeSinceStartUp;
        }

        if (ConstantLogDisplayer.Instance != null)
        {
            // These log lines are pushed every frame, but their values only change once per half
            // second.
            ConstantLogDisplayer.Instance.UpdateLog("FPS", "FPS    : " + m_FPS);
            ConstantLogDisplayer.Instance.UpdateLog("FPS2", "FPS 2  : " + m_FPS2);
        }
    }

    private static float FPS2_UPDATE_INTERVAL = 0.5f;

    [SerializeField]
    private float m_FPS;
    [SerializeField]
    private float m_FPS2;

    private float m_lastFPS_Update;
    private int m_FPS_UpdateCount;
}
