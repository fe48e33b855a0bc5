/*
 * Unity asset holding the configuration that PartProvider reads: start, fast start, join and
 * finish data, the weighted pools for random parts and an optional test list.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments;
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts {
	[CreateAssetMenu(menuName = "Dorrania/Paths Init/Parts/Part Provider Config")]
	public class PartProviderConfig : ScriptableObject {
		[Header("Start")]
		public StartingRampConfig StartingRamp;
		public FastStartConfig FastStart;
		[Header("Joins")]
		public LineConfig Joins;	
		[Header("Main")]
		public HillConfig[] Hills;
		public LoopConfig[] Loops;
		public JumpingRampConfig[] JumpingRamps;
		public MultiHillConfig[] MultiHills;
		[Header("Challenges")]
		public FinishLineData FinishLine;
		[Header("Test")]
		public StoredPartData[] TestParts;
	}
}
