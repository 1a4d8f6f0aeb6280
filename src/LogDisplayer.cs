/*
 * Keeps a capped, scrollable on-screen log that lasts across scene loads and is reached through a
 * static instance set in Awake. ScreenLog queues text, and OnGUI draws it newest first, with a
 * toggle that limits the view to the newest line.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogDisplayer : MonoBehaviour {
    public static LogDisplayer Instance {
        get {
            return s_logInstance;
        }
    }

    void Awake() {
        // Each Awake overwrites the instance, so the most recently awakened displayer is the one
        // Instance returns.
        s_logInstance = this;
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    void Start() {
    }

    public bool ison { get; set; }

    // Update is called once per frame
    void Update() {
    }

    void OnGUI() {
        GUI.skin.label.fontSize = m_fontSize;

        ison = GUILayout.Toggle(ison, "On/Off");

        m_scrollPosition = GUILayout.BeginScrollView(m_scrollPosition, GUIStyle.none);
        GUI.color = new Color(0.0f, 0.0f, 0.0f);

        // LIFO로 출력
        List<string> reverseList = new List<string>(m_logTexts);
        reverseList.Reverse();

        foreach (string text in reverseList) {
            GUILayout.Label(text);
            // When the toggle is off, the loop stops after the first label, so only the newest
            // entry is drawn.
            if (ison.Equals(false)) {
                break;
            }
        }

        GUILayout.EndScrollView();
    }

    public void ScreenLog(string text) {
        m_logTexts.Enqueue(text);

        // With a cap of 100, the 101st entry pushes out the oldest, so the queue never holds more
        // than 100.
        if (m_logTexts.Count > s_defaultTextSize) {
            m_logTexts.Dequeue();
        }
    }

    public void SetOnOff(bool onoff) {
        ison = onoff;
    }

    static LogDisplayer s_logInstance = null;
    static int s_defaultTextSize = 100;

    Vector2 m_scrollPosition = Vector2.zero;
    Queue<string> m_logTexts = new Queue<string>();

    public int m_fontSize = 30;
}
