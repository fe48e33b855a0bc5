/*
 * Decides which track part comes next and builds it through the matching initializer.
 * CreateRandomPart picks a source in fixed priority: configured test parts, then the current
 * challenge's scripted parts and finish rules, then a weighted random choice filtered by
 * PartSpawnController. spawnIndex counts calls and drives test and challenge cycling as well as
 * the level length check. Once challengePathFinished is set by a finish line, every later
 * challenge part becomes a horizontal join until CreateStartingRamp clears it.
 */
using System;
using H.Games.Rollercoaster.Common.Randoms;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Parts.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts {
	public class PartProvider {
		private readonly PartProviderConfig config;
		private readonly IPartInitializer<LineData> lineInitializer;
		private readonly IPartInitializer<LoopData> loopInitializer;
		private readonly IPartInitializer<HillData> hillInitializer;
		private readonly IPartInitializer<MultiHillData> multiHillInitializer;
		private readonly IPartInitializer<JumpingRampData> jumpingRampInitializer;
		private readonly IPartInitializer<StartingRampData> startingRampInitializer;
		private readonly IPartInitializer<FastStartData> fastStartLineInitializer;
		private readonly IPartInitializer<FinishLineData> finishLineInitializer;
		private readonly RandomProvider randomProvider;
		private readonly PartSpawnController partSpawnController;
		private readonly ChallengeController challengeController;
		
		/// <summary>
		/// Starts at -1 because CreateRandomPart increments it before use, so the first part sees
		/// index 0.
		/// </summary>
		private int spawnIndex = -1;
		private bool challengePathFinished = false;

		public PartProvider(PartProviderConfig config, IPartInitializer<LineData> lineInitializer, IPartInitializer<LoopData> loopInitializer, IPartInitializer<HillData> hillInitializer, IPartInitializer<MultiHillData> multiHillInitializer, IPartInitializer<JumpingRampData> jumpingRampInitializer, IPartInitializer<StartingRampData> startingRampInitializer, IPartInitializer<FastStartData> fastStartLineInitializer, IPartInitializer<FinishLineData> finishLineInitializer, RandomProvider randomProvider, PartSpawnController partSpawnController, ChallengeController challengeController) {
			this.config = config;
			this.lineInitializer = lineInitializer;
			this.loopInitializer = loopInitializer;
			this.hillInitializer = hillInitializer;
			this.multiHillInitializer = multiHillInitializer;
			this.jumpingRampInitializer = jumpingRampInitializer;
			this.startingRampInitializer = startingRampInitializer;
			this.fastStartLineInitializer = fastStartLineInitializer;
			this.finishLineInitializer = finishLineInitializer;
			this.randomProvider = randomProvider;
			this.partSpawnController = partSpawnController;
			this.challengeController = challengeController;
		}

		public Part CreateRandomPart(Vector3 start) {
			spawnIndex++;

			// Any test parts override both challenges and random selection.
			if (config.TestParts != null && config.TestParts.Length > 0) {
				return CreateTestPart(start);
			}

			if (challengeController.CurrentChallenge != null) {
				return CreateChallengePart(start);
			}

			return CreateNewRandomPart(start);
		}

		private Part CreateTestPart(Vector3 start) {
			// Cycles through the test list. Example: three test parts and spawnIndex 4 select
			// entry 1.
			StoredPartData data = config.TestParts[spawnIndex % config.TestParts.Length];
			return CreateStoredPart(start, data);
		}

		private Part CreateChallengePart(Vector3 start) {
			if (!challengePathFinished) {
				if (ShouldFinishLevel()) {
					challengePathFinished = true;
					return CreateFinishLine(start);
				}

				// Scripted challenge parts are cycled by spawnIndex; a challenge without them
				// falls back to random parts.
				if (challengeController.CurrentChallenge.PartData.Parts != null &&
				    challengeController.CurrentChallenge.PartData.Parts.Length > 0) {
					StoredPartData data = challengeController.CurrentChallenge.PartData.Parts[
						spawnIndex % challengeController.CurrentChallenge.PartData.Parts.Length];
					return CreateStoredPart(start, data);
				}

				return CreateNewRandomPart(start);
			}

			// After the finish line, every further part is a flat join.
			return CreateHorizontalJoin(start);
		}

		private bool ShouldFinishLevel() {
			// && binds tighter than ||, so this is true when the part data is not limited and the
			// challenge is completed, when it is not limited and the challenge is failed, or when
			// the part count is reached.
			return !challengeController.CurrentChallenge.PartData.IsLimited()
			       && challengeController.ChallengeCompleted
			       || !challengeController.CurrentChallenge.PartData.IsLimited()
			       && challengeController.ChallengeFailed
			       || IsLevelLengthReached();
		}

		private bool IsLevelLengthReached() {
			// A NumOfParts of zero or less disables the length limit. Example: with NumOfParts 5
			// the limit is reached once spawnIndex is 5.
			return challengeController.CurrentChallenge.PartData.NumOfParts > 0
			       && spawnIndex >= challengeController.CurrentChallenge.PartData.NumOfParts;
		}

		/// <summary>
		/// Index points into the config array for the stored type, and GetRandom picks the concrete
		/// data from that entry; spawns made here are not recorded with PartSpawnController.
		/// </summary>
		private Part CreateStoredPart(Vector3 start, StoredPartData data) {
			switch (data.PartType) {
				case StoredPartData.PartTypeEnum.Hill: {
					return hillInitializer.Create(start, config.Hills[data.Index].GetRandom());
				}
				case StoredPartData.PartTypeEnum.MultiHill: {
					return multiHillInitializer.Create(start, config.MultiHills[data.Index].GetRandom());
				}
				case StoredPartData.PartTypeEnum.Loop: {
					return loopInitializer.Create(start, config.Loops[data.Index].GetRandom());
				}
				case StoredPartData.PartTypeEnum.JumpingRamp: {
					return jumpingRampInitializer.Create(start, config.JumpingRamps[data.Index].GetRandom());
				}
				// Types not handled above log a warning and produce a flat join.
				default: {
					Debug.LogWarning("Invalid stored part type.");
					return CreateHorizontalJoin(start);
				}
			}
		}

		/// <summary>
		/// Weighted pick: the spawnable configs are walked in the same order as in
		/// CalculateTotalProbability (hills, multi hills, loops, jumping ramps), summing their
		/// probabilities at start.x until the sum exceeds rnd. Example: two spawnable configs
		/// weighted 1 and 3 give a total of 4; a random value of 0.5 gives rnd 2, which first falls
		/// below the running sum at the second config.
		/// </summary>
		private Part CreateNewRandomPart(Vector3 start) {
			float totalProbability = CalculateTotalProbability(start.x);
			float rnd = randomProvider.Value * totalProbability;
			float current = 0.0f;

			for (int i = 0; i < config.Hills.Length; i++) {
				var hillConfig = config.Hills[i];
				if (partSpawnController.CanSpawn(hillConfig.GroupConfig)) {
					current += hillConfig.GetProbability(start.x);
					// The chosen group and array index are recorded so that later CanSpawn checks
					// see this spawn.
					if (rnd < current) {
						partSpawnController.AddSpawnInfo(
							new PartSpawnInfo {
								Group = hillConfig.GroupConfig.Group,
								Index = i
							}
						);

						return hillInitializer.Create(start, hillConfig.GetRandom());
					}
				}
			}

			for (int i = 0; i < config.MultiHills.Length; i++) {
				var multiHillConfig = config.MultiHills[i];
				if (partSpawnController.CanSpawn(multiHillConfig.GroupConfig)) {
					current += multiHillConfig.GetProbability(start.x);
					if (rnd < current) {
						partSpawnController.AddSpawnInfo(
							new PartSpawnInfo {
								Group = multiHillConfig.GroupConfig.Group,
								Index = i
							}
						);

						return multiHillInitializer.Create(start, multiHillConfig.GetRandom());
					}
				}
			}

			for (int i = 0; i < config.Loops.Length; i++) {
				var loopConfig = config.Loops[i];
				if (partSpawnController.CanSpawn(loopConfig.GroupConfig)) {
					current += loopConfig.GetProbability(start.x);
					if (rnd < current) {
						partSpawnController.AddSpawnInfo(
							new PartSpawnInfo {
								Group = loopConfig.GroupConfig.Group,
								Index = i
							}
						);

						return loopInitializer.Create(start, loopConfig.GetRandom());
					}
				}
			}

			for (int i = 0; i < config.JumpingRamps.Length; i++) {
				var jumpingRampConfig = config.JumpingRamps[i];
				if (partSpawnController.CanSpawn(jumpingRampConfig.GroupConfig)) {
					current += jumpingRampConfig.GetProbability(start.x);
					if (rnd < current) {
						partSpawnController.AddSpawnInfo(
							new PartSpawnInfo {
								Group = jumpingRampConfig.GroupConfig.Group,
								Index = i
							}
						);

						return jumpingRampInitializer.Create(start, jumpingRampConfig.GetRandom());
					}
				}
			}

			// This is reached when nothing can spawn or the total weight is zero, since rnd 0 is
			// never below a running sum of 0.
			return CreateHorizontalJoin(start);
		}

		public Part CreateHorizontalJoin(Vector3 start) {
			return lineInitializer.Create(start, config.Joins.GetRandom());
		}

		public Part CreateStartingRamp(Vector3 start) {
			// Starting a new run clears the finished flag so challenge parts are produced again.
			challengePathFinished = false;
			return startingRampInitializer.Create(start, config.StartingRamp.GetRandom());
		}

		public Part CreateFastStartLine(Vector3 start) {
			return fastStartLineInitializer.Create(start, config.FastStart.GetRandom());
		}

		public Part CreateFinishLine(Vector3 start) {
			// The finish line uses the configured data directly rather than a random pick.
			return finishLineInitializer.Create(start, config.FinishLine);
		}

		/// <summary>
		/// The filter must match CreateNewRandomPart's CanSpawn checks exactly; otherwise the drawn
		/// value and the running sums would cover different sets of configs.
		/// </summary>
		private float CalculateTotalProbability(float x) {
			float total = 0;
			for (int i = 0; i < config.Hills.Length; i++) {
				var hillConfig = config.Hills[i];
				if (partSpawnController.CanSpawn(hillConfig.GroupConfig)) {
					total += hillConfig.GetProbability(x);
				}
			}
			for (int i = 0; i < config.MultiHills.Length; i++) {
				var multiHillConfig = config.MultiHills[i];
				if (partSpawnController.CanSpawn(multiHillConfig.GroupConfig)) {
					total += multiHillConfig.GetProbability(x);
				}
			}
			for (int i = 0; i < config.Loops.Length; i++) {
				var loopConfig = config.Loops[i];
				if (partSpawnController.CanSpawn(loopConfig.GroupConfig)) {
					total += loopConfig.GetProbability(x);
				}
			}
			for (int i = 0; i < config.JumpingRamps.Length; i++) {
				var jumpingRampConfig = config.JumpingRamps[i];
				if (partSpawnController.CanSpawn(jumpingRampConfig.GroupConfig)) {
					total += jumpingRampConfig.GetProbability(x);
				}
			}
			return total;
		}
	}
}
