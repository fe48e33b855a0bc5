/*
 * On the first Awake, installs the Android binding and wires UnityDependency to the scene manager.
 * It forwards scene change, load and unload events, and supplies delegates for scene count, scene
 * lookup and JSON conversion. Later instances skip all of this.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TapjoyUnity.Internal
{
	public sealed class TapjoyUnityInit : MonoBehaviour
	{
		/// <summary>
		/// Static, so it is shared across every instance and scene load; without it, each new
		/// instance would add another copy of the scene handlers.
		/// </summary>
		static bool initialized = false;

		void Awake()
		{
			if (!initialized)
			{
				initialized = true;
				ApiBindingAndroid.Install();

				SceneManager.activeSceneChanged += (oldScene, newScene) =>
					UnityDependency.OnActiveSceneChanged(Wrap(oldScene), Wrap(newScene));
				SceneManager.sceneLoaded += (scene, mode) =>
					UnityDependency.OnSceneLoaded(Wrap(scene), (int) mode);
				SceneManager.sceneUnloaded += scene =>
					UnityDependency.OnSceneUnloaded(Wrap(scene));

				UnityDependency.sceneCount = () => SceneManager.sceneCount;
				UnityDependency.GetActiveScene = () => Wrap(SceneManager.GetActiveScene());
				UnityDependency.GetSceneAt = index => Wrap(SceneManager.GetSceneAt(index));
				UnityDependency.ToJson = JsonUtility.ToJson;
			}
		}

		/// <summary>
		/// Copies validity, build index, name and path from a Scene into a SceneCompat.
		/// </summary>
		static Internal.UnityCompat.SceneCompat Wrap(Scene scene)
		{
			return new Internal.UnityCompat.SceneCompat(scene, scene.IsValid(), scene.buildIndex,
				scene.name, scene.path);
		}
	}
}
