using UnityEngine;

namespace RalroTix {
	/// <summary>
	/// Loads scenes additively at the root of the hierarchy and removes them again. A scene holds
	/// an object named exactly like the scene (as the one Anchors re-parents).
	/// </summary>
	public static class Scene {
		public static void addToRoot(string sceneName) {
			Application.LoadLevelAdditive(sceneName);
		}

		public static void remove(string sceneName) {
			var sceneObject = GameObject.Find(sceneName);
			if (sceneObject != null) {
				Object.Destroy(sceneObject);
			}
		}
	}
}
