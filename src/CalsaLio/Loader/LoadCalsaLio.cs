/*
 * Startup entry point that waits for launch data, then additively loads either the GDPR scene or,
 * after recording consent, the Core scene.
 */
using System.Collections;
using CalsaLio.GDPR.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
  public class LoadCalsaLio : MonoBehaviour
  {
    private LaunchDataConfig launchDataConfig;

    private IEnumerator Start()
    {
      yield return LoadLaunchData();

      if (launchDataConfig.enabledGDPR)
      {
        SceneManager.LoadSceneAsync(SceneName.GDPR_SCENE, LoadSceneMode.Additive);
      }
      else
      {
        PlayerConsents.SetGDPRConsent();
        // Ads consent defaults to granted only when none has been stored, so an earlier choice is
        // kept.
        if (!PlayerConsents.HasAdsConsentSet())
        {
          PlayerConsents.SetAdsConsent(true);
        }
        
        SceneManager.LoadSceneAsync(SceneName.CORE, LoadSceneMode.Additive);
      }
    }

    private IEnumerator LoadLaunchData()
    {
      var loader = new WebLaunchDataLoader();
      yield return loader.Load();
      launchDataConfig = loader.launchDataConfig;
    }
  }
}
