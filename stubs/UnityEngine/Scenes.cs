// Stand-in for Unity's scene manager: scenes are laid out by builders that the host registers.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// With no scene loaded, the active scene has a null name and build index -1.
	/// </summary>
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			if (!Engine.scenes.ContainsKey(sceneName)) { Debug.Log("Scene '" + sceneName + "' is not in the build"); return; }
			Engine.pendingScene = sceneName;
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			LoadScene(Engine.scenes.FirstOrDefault(s => s.Value.index == sceneBuildIndex).Key ?? sceneBuildIndex.ToString());
		}

		public static Scene GetActiveScene()
		{
			var name = Engine.activeScene;
			return new Scene { name = name, buildIndex = name == null ? -1 : Engine.scenes[name].index };
		}
	}
}
