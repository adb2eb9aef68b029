// Stand-in for Unity's UI packages and scene manager (UnityEngine.UI, TMPro,
// UnityEngine.SceneManagement): the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Host.next = sceneName;
    }
}
