using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frames-per-second readout, switched on by pause's code "1". It uses the unscaled frame time, so
/// the pause's slow motion does not skew it.
/// </summary>
public class fps : MonoBehaviour
{
    public Text txt_fps;

    void Update()
    {
        txt_fps.text = (int)(1f / Time.unscaledDeltaTime + 0.5f) + " FPS";
    }
}
