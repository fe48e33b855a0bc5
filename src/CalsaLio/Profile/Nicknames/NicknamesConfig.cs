/*
 * Config asset that builds random nicknames from a word list plus an optional numeric suffix. The
 * list can be refilled from a comma-separated text resource.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Profile.Nicknames
{
	[CreateAssetMenu(fileName = "NicknamesConfig.asset", menuName = "CalsaLio/Social/NicknamesConfig")]
	public class NicknamesConfig : AbstractConfig
	{
		[SerializeField] private List<string> nicknames;
		[SerializeField] private int minNumberSuffix;
		[SerializeField] private int maxNumberSuffix;

		public string GetRandomNickname()
		{
			string nickname = string.Empty;
			
			if(nicknames.Count > 0)
			{
                // Unity's integer Random.Range excludes the upper bound, so every list index can
                // be picked.
                nickname += nicknames[Random.Range(0, nicknames.Count)];
			}

			// The suffix is added only when min is below max. With min 1 and max 100, the suffix
			// is 1 to 99. With an empty list and min equal to max, the result is an empty string.
			if(minNumberSuffix < maxNumberSuffix)
			{
				nickname += " " + Random.Range(minNumberSuffix, maxNumberSuffix);
			}

			return nickname;
		}

		[ContextMenu("LoadFromFile")]
		public void LoadFromFile()
		{
			var listFile = Resources.Load("NicknamesList") as TextAsset;
			if(listFile == null)
			{
				return;
			}
			// Splits on commas, trims whitespace and then surrounding quotes, and drops empty
			// entries. For example, "Fox", Owl ,, becomes [Fox, Owl].
			nicknames = listFile
				.text.Split(',')
				.Select(q => q.Trim().Trim('"'))
				.Where(q => !string.IsNullOrEmpty(q))
				.ToList();
		}
	}
}
