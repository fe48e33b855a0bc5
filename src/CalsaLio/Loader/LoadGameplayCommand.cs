/*
 * Reloads the gameplay scene behind the async loader overlay and announces it with
 * GameSceneLoadedSignal once it is active.
 */
using System.Collections;
using CalsaLio.AsyncLoader;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
	public class LoadGameplayCommand : HCommand
	{
		[Inject]
		private IAsyncLoaderModel asyncLoader;
		
		[Inject]
		private GameSceneLoadedSignal gameSceneLoaded;

		public override void Execute()
		{
			// Retain keeps the command alive through the coroutine until Release is called.
			Retain();
			CoroutineManager.StartCoroutine(ReloadGameplay());
		}

		private IEnumerator ReloadGameplay()
		{
			asyncLoader.TryShow(true);
			if (SceneUtils.IsSceneLoaded(SceneName.GAMEPLAY))
			{
				yield return SceneManager.UnloadSceneAsync(SceneName.GAMEPLAY);
			}

			yield return SceneManager.LoadSceneAsync(SceneName.GAMEPLAY, LoadSceneMode.Additive);
			// Making the gameplay scene active puts newly created objects into it.
			SceneManager.SetActiveScene(SceneManager.GetSceneByName(SceneName.GAMEPLAY));

			asyncLoader.TryHide();
			Release();

			gameSceneLoaded.Dispatch();
		}
	}
}
