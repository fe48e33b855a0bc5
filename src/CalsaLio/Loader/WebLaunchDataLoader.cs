/*
 * Loads the bundled LaunchDataConfig from Resources and, when it is marked remote, overwrites its
 * values from downloaded JSON. Download or parse failures are logged and leave the bundled values
 * in place.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Loader
{
  public class WebLaunchDataLoader
  {
    private const string URL = "https://firebasestorage.googleapis.com/v0/b/sample-game.appspot.com/o/LaunchData.json?alt=media";

    public LaunchDataConfig launchDataConfig;

    public IEnumerator Load()
    {
      // First throws if Resources holds no LaunchDataConfig.
      var resourceLaunchData = Resources.LoadAll<LaunchDataConfig>(string.Empty).First();
      if (Application.isEditor)
      {
        // In the editor a copy is used so the JSON values do not change the asset itself.
        launchDataConfig = Object.Instantiate(resourceLaunchData);
      }
      else
      {
        launchDataConfig = resourceLaunchData;
      }

      if (launchDataConfig.IsRemote)
      {
        yield return Download();
      }
    }

    private IEnumerator Download()
    {
      using (var www = new WWW(URL))
      {
        yield return www;
        if (www.error != null)
        {
          Debug.LogErrorFormat("LaunchData download error: {0}", www.error);
          yield break;
        }
        
        try
        {
          launchDataConfig.ApplyJson(www.text);
        }
        catch (System.Exception e)
        {
          Debug.LogErrorFormat("LaunchData parse error: \n{0}\nJson: {1}", e, www.text);
        }
      }
    }
  }
}
