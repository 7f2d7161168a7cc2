/*
 * Shows two SimpleTouchController readings on screen: every frame, the x and y of each
 * controller's GetTouchPosition go into that controller's own Text as a labelled two-line string.
 */
using UnityEngine;

public class InfoTouches : MonoBehaviour {
    public UnityEngine.UI.Text leftText;
    public UnityEngine.UI.Text rightText;

    public SimpleTouchController leftController;
    public SimpleTouchController rightController;

    // Update is called once per frame
    void Update() {
        leftText.text    = "Left Touch:\nx: " + leftController.GetTouchPosition.x  + "\ny: " + leftController.GetTouchPosition.y;
        rightText.text   = "Right Touch:\nx: " + rightController.GetTouchPosition.x + "\ny: " + rightController.GetTouchPosition.y;
    }
}
