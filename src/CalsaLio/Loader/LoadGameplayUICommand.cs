/*
 * Drops the splash scene if it is still loaded and starts additively loading the gameplay UI
 * scene, without waiting for either operation.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
	public class LoadGameplayUICommand : HCommand
	{
		public override void Execute()
		{
			if (SceneManager.GetSceneByName(SceneName.SPLASH).isLoaded)
			{
				SceneManager.UnloadSceneAsync(SceneName.SPLASH);
			}

			SceneManager.LoadSceneAsync(SceneName.GAMEPLAY_UI, LoadSceneMode.Additive);
		}
	}
}
