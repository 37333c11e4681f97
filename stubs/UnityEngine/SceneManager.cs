// Stand-in for Unity's SceneManager: the host registers a builder per scene name; a load removes the old
// scene's objects and builds the new ones; an async load reaches 0.9 and waits for allowSceneActivation.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string active, pending;
		static List<AsyncOperation> loads = new List<AsyncOperation>();

		public static Scene GetActiveScene() => new Scene { name = active };

		public static void LoadScene(string name) => pending = name;

		public static AsyncOperation LoadSceneAsync(string name)
		{
			var op = new AsyncOperation { scene = name, allowSceneActivation = true };
			loads.Add(op);
			return op;
		}

		internal static void Process()
		{
			foreach (var op in loads.ToArray())
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation && pending == null) { op.isDone = true; pending = op.scene; }
			if (pending != null) Load(pending);
		}

		// Builds the scene at once: the host's start and a frame's pending load.
		public static void Load(string name)
		{
			pending = null;
			Engine.Clear();
			loads.Clear();
			active = name;
			Engine.loading = true;
			builders[name]();
			Engine.WakeAll();
		}
	}
}
