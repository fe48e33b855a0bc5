/*
 * Keeps a short history of recently spawned random parts as group and index pairs, and uses it to
 * allow or block a config's group. The history lives on a ScriptableObject asset, so it is created
 * in OnEnable and shared by everything that uses the asset. AddSpawnInfo appends an entry and
 * trims the oldest one, and CanSpawn applies the group's DontSpawnAfter, MaxCount and Interval
 * rules against the newest entries.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using System.Collections.Generic;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts {
	[CreateAssetMenu(menuName = "Dorrania/Paths Init/Parts/Part Spawn Controller")]
	public class PartSpawnController : ScriptableObject {
		[SerializeField]
		private int spawnInfoLimit;

		/// <summary>
		/// Entries run oldest first; the last element is the most recent spawn.
		/// </summary>
		private List<PartSpawnInfo> spawnedItems;

		private void OnEnable() {
			spawnedItems = new List<PartSpawnInfo>(spawnInfoLimit);
			CleanUp();
		}

		private void OnDisable() {
			CleanUp();
		}

		public void CleanUp() {
			spawnedItems.Clear();
		}

		public void AddSpawnInfo(PartSpawnInfo partSpawnInfo) {
			spawnedItems.Add(partSpawnInfo);
			// Only one entry is dropped per add. With a limit of 0 the history is emptied on every
			// add, so CanSpawn always allows.
			TryCleanUp();
		}

		private void TryCleanUp() {
			if (spawnedItems.Count > spawnInfoLimit) {
				spawnedItems.RemoveAt(0);
			}
		}

		public bool CanSpawn(IGroupConfig config) {
			// An empty history, a non-positive Interval or a non-positive MaxCount allows the
			// spawn outright, which also skips the DontSpawnAfter check.
			if (spawnedItems.Count <= 0) {
				return true;
			}

			if (config.Interval <= 0) {
				return true;
			}

			if (config.MaxCount <= 0) {
				return true;
			}

			// DontSpawnAfter is checked only against the single most recent spawn.
			if (!CanSpawnAfter(config)) {
				return false;
			}


			// Consecutive spawns of the same group are capped at MaxCount. Example: MaxCount 2 and
			// a history ending A, A block group A.
			if (IsWithinGroup(config)) {
				if (IsMaxCountReached(config)) {
					return false;
				}
			} else {
				// If not within group, check whether interval condition is met
				if (!IsIntervalReached(config)) {
					return false;
				}
			}

			return true;
		}

		private bool CanSpawnAfter(IGroupConfig config) {
			if (config.DontSpawnAfter == null) {
				return true;
			}

			var last = spawnedItems[spawnedItems.Count - 1];
			foreach (var constraint in config.DontSpawnAfter) {
				if (last.Group == constraint.Group && last.Index == constraint.Index) {
					return false;
				}
			}

			return true;
		}

		private bool IsWithinGroup(IGroupConfig config) {
			var previous = spawnedItems[spawnedItems.Count - 1];
			return previous.Group == config.Group;
		}

		private bool IsMaxCountReached(IGroupConfig config) {
			// Check whether won't exceed max allowed count in group
			int count = 0;

			for (int index = spawnedItems.Count - 1; index >= 0; --index) {
				var spawnItem = spawnedItems[index];
				if (spawnItem.Group != config.Group) {
					break;
				}

				++count;

				if (count >= config.MaxCount) {
					return true;
				}
			}

			return false;
		}

		private bool IsIntervalReached(IGroupConfig config) {
			int itemIntervalCount = 0;

			// Counts the other-group entries at the end of the history, stopping at the first
			// entry of this group. Example: Interval 3 and a history ending A, B, C block group A
			// until a third non-A entry arrives; a history of only B, C also fails. Because of
			// this, an Interval above spawnInfoLimit is never met once the history is non-empty.
			for (int index = spawnedItems.Count - 1; index >= 0; --index) {
				var spawnItem = spawnedItems[index];
				if (spawnItem.Group != config.Group) {
					itemIntervalCount++;


					if (itemIntervalCount >= config.Interval) {
						return true;
					}
				} else {
					break;
				}
			}

			return false;
		}

		/// <summary>
		/// The new limit takes effect on the next AddSpawnInfo, which trims only one entry, so
		/// lowering it shrinks the history one spawn at a time.
		/// </summary>
		public void InjectSpawnInfoLimit(int injected) {
			spawnInfoLimit = injected;
		}

		public int SpawnInfoLength => spawnedItems.Count;

		/// <summary>
		/// Matches Index alone, across all groups.
		/// </summary>
		public bool ContainsIndex(int index) {
			foreach (var spawnInfo in spawnedItems) {
				if (spawnInfo.Index == index) {
					return true;
				}
			}
			return false;
		}
	}

	[System.Serializable]
	public class PartSpawnInfo {
		public int Group;
		public int Index;
	}
}
