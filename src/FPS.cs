/*
 * Shows a smoothed frame time and frames-per-second figure in the screen's upper-left corner,
 * styled from the inspector fields.
 */
using UnityEngine;
using Debug = System.Diagnostics.Debug;

public class FPS : MonoBehaviour
{
    private float deltaTime = 0.0f;
    public int Fontsize = 2;
    public Color TextColor = Color.white;

    void Update()
    {
        // Moves the average a tenth of the way toward each new frame time, damping single-frame
        // spikes.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();
        Rect rect = new Rect(0, 0, w, h * 2 / 30);
        style.alignment = TextAnchor.UpperLeft;
        // Scales with screen height by integer math: h 1080 and Fontsize 2 give 1080*2/30 = 72.
        style.fontSize = h * Fontsize / 30;
        style.normal.textColor = TextColor;
        float ms = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);
        GUI.Label(rect, text, style);
    }
}
