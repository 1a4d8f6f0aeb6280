/*
 * Draws one GUI label per stored text on each OnGUI, with keys letting callers add, replace or
 * drop single lines. Awake points the static Instance at the newest awoken component, so Instance
 * stays null until one has awoken.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConstantLogDisplayer : MonoBehaviour {
    public static ConstantLogDisplayer Instance {
        get {
            return s_constantLogInstance;
        }
    }

    void Awake() {
        s_constantLogInstance = this;
    }

    void OnGUI() {
        foreach (string text in m_logTexts.Values) {
            GUILayout.Label(text);
        }
    }

    // A new key adds a line; a known key replaces its line.
    public void UpdateLog(string key, string text) {
        m_logTexts[key] = text;
    }

    public void RemoveLog(string key) {
        m_logTexts.Remove(key);
    }

    static ConstantLogDisplayer s_constantLogInstance = null;

    Dictionary<string, string> m_logTexts = new Dictionary<string, string>();
}
