// Stand-in for Unity's UI components (UnityEngine.UI) and UnityEngine.Events: they hold the values
// set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
