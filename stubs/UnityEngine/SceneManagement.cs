// Plain stand-in of the Unity engine: loading a scene by build index, with Unity's meaning for the
// members that the scripts call. The host registers the scenes. Not Unity itself.
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal int buildIndex;
		public float progress { get; internal set; }
		public bool allowSceneActivation;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Progress rises over a few frames; when loaded and activation is allowed, the scene is replaced.</summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Host.loading = new AsyncOperation { buildIndex = sceneBuildIndex };
	}
}
