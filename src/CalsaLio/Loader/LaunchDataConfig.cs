/*
 * Launch-time settings asset in which enabledGDPR decides whether startup shows the GDPR scene or
 * records consent directly.
 */
using CalsaLio.Config;
using UnityEngine;
using UnityEngine.Serialization;

namespace CalsaLio.Loader
{
  [CreateAssetMenu(fileName = "LaunchDataConfig.asset", menuName = "CalsaLio/AppSetup/LaunchDataConfig")]
  public class LaunchDataConfig : AbstractConfig
  {
    public bool enabledGDPR;
  }
}
