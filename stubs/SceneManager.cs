// Stand-in for Unity's scene loading: the host registers a builder for each scene name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static event Action<string> loaded;
		static string pending;

		// Takes effect at the end of the frame.
		public static void LoadScene(string sceneName) => pending = sceneName;

		internal static void Load()
		{
			if (pending == null)
				return;
			var name = pending;
			pending = null;
			Engine.Clear();
			builders[name]();
			loaded?.Invoke(name);
		}
	}
}
