/*
 * Config asset holding the conditions that decide when the rate window may appear.
 * TryShowRateWindowCommand reads them through WindowShowConditionsConfig.
 */
using CalsaLio.Config;
using CalsaLio.Rate.Implementation;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
	[CreateAssetMenu(fileName = "RaterConfig.asset", menuName = "CalsaLio/Redirect/RaterConfig")]
	public class RaterConfig : AbstractConfig
	{
		[SerializeField]
		private ShowWindowConditionsData window;
		public ShowWindowConditionsData WindowShowConditionsConfig => window;
	}
}
