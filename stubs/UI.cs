// Stand-in for UnityEngine.UI (Image, Text, Button, Shadow) and UnityEngine.EventSystems
// (EventTrigger, PointerEventData): state only; taps and drags are delivered by the host.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Button : Behaviour { }

    public class Shadow : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour { }

    public class PointerEventData { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
        public static void LoadScene(string sceneName) { Engine.Load(sceneName); }
    }
}

namespace UnityEngine.Serialization
{
    // Present so that the script's using directive resolves; src/ uses nothing from it.
    internal static class Placeholder { }
}

namespace UnityEngine.Assertions
{
    // Present so that the script's using directive resolves; src/ uses nothing from it.
    internal static class Placeholder { }
}
