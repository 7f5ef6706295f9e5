// Stand-in of the Unity engine's scene loading. No scene files exist: loading ends the current
// scene and records the new scene's name; the host builds what the new scene holds.
namespace UnityEngine.SceneManagement
{
	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName)
		{
			Engine.Unload();
			active.name = sceneName;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			return new AsyncOperation();
		}
	}
}
