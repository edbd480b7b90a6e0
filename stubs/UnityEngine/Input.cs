// Stand-in for the Unity engine: input and scenes, read from what the host holds and builds.
using System.Globalization;

namespace UnityEngine
{
	public static class Input
	{
		public static bool GetButton(string buttonName)
		{
			return Engine.held.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Engine.held.Contains(buttonName) && !Engine.heldBefore.Contains(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return !Engine.held.Contains(buttonName) && Engine.heldBefore.Contains(buttonName);
		}

		/// <summary>
		/// Keys share one held set with buttons here, while Unity reads keys apart from the Input
		/// Manager's named buttons.
		/// </summary>
		public static bool GetKeyDown(string name)
		{
			return GetButtonDown(name);
		}

		// An axis is held as "Horizontal=-1".
		public static float GetAxisRaw(string axisName)
		{
			foreach (string held in Engine.held) {
				if (held.StartsWith(axisName + "=")) {
					return float.Parse(held.Substring(axisName.Length + 1), CultureInfo.InvariantCulture);
				}
			}
			return 0;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.activeScene };
		}
	}
}
