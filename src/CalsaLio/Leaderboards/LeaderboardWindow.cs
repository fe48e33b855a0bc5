using System.Collections.Generic;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
	/// <summary>
	/// Window listing the leaderboard rows.
	/// </summary>
	public class LeaderboardWindow : Window
	{
		[SerializeField] private LeaderboardRowView rowPrefab;
		[SerializeField] private Transform rowsRoot;

		private readonly List<LeaderboardRowView> rows = new List<LeaderboardRowView>();

		public IReadOnlyList<LeaderboardRowView> Rows => rows;

		/// <summary>
		/// Keeps as many active rows as asked, making new ones from the prefab.
		/// </summary>
		public void SetRowsCount(int count)
		{
			while (rows.Count < count)
				rows.Add(Instantiate(rowPrefab, rowsRoot));
			for (int i = 0; i < rows.Count; i++)
				rows[i].gameObject.SetActive(i < count);
		}
	}
}
