// Engine stand-in: scene loading. LoadScene clears the scene at the end of the frame and runs the
// builder the host registered for that index.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Scene.pendingScene = sceneBuildIndex; }
	}
}
