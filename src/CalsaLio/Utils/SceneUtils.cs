/*
 * Reports whether the scene with the given name is currently loaded.
 */
using UnityEngine.SceneManagement;

namespace CalsaLio.Utils
{
    public static class SceneUtils
    {
        public static bool IsSceneLoaded(string sceneName)
        {
            return SceneManager.GetSceneByName(sceneName).isLoaded;
        }
    }
}
