// Stand-in for Unity: UnityEngine.UI, UnityEngine.SceneManagement, and the namespaces that are only named.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(0, 0, 0);
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// As in Unity, the scene is swapped after the current frame.
		public static void LoadScene(string sceneName) { FrameLoop.Pending = sceneName; }
	}
}

namespace UnityEngine.Advertisements { public static class Advertisement { } }
namespace UnityEngine.Assertions { public static class Assert { } }
namespace UnityEngine.SocialPlatforms { public interface ISocialPlatform { } }
