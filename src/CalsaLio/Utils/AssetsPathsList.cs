/*
 * Asset that can be created from the editor's Create menu. It holds a serialized list of path
 * strings and returns that same list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Utils
{
	[CreateAssetMenu(fileName = "AssetsPathsList.asset", menuName = "CalsaLio/Utils/AssetsPathsList")]
	public class AssetsPathsList : ScriptableObject
	{
		[SerializeField]
		private List<string> paths;

		public List<string> Paths
		{
			get { return paths; }
		}
	}
}
