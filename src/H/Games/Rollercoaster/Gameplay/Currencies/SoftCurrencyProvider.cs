/*
 * Turns a part's spawn data into world positions for items and spawns them a few per frame.
 * TryInitCurrencies rolls a random value against the group's probability. When the roll succeeds,
 * it appends positions from manual offsets, presets and path-aligned grids to one shared list.
 * SpawnCurrencies, called every frame, takes positions from the end of that list and places either
 * a letter or a currency item at each one. Positions from several parts build up in the list until
 * they are spawned.
 */
using System.Collections.Generic;
using H.Games.Rollercoaster.Extensions;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Currencies;
using H.Games.Rollercoaster.Paths.Parts;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    public class SoftCurrencyProvider
    {
        private readonly ChallengeController challengeController;
        private readonly CurrencyPool currencyPool;
        private readonly LettersPool lettersPool;
        private readonly SoftCurrencyProviderConfig config;

        /// <summary>
        /// Reused for every segment lookup instead of building a new range for each x step.
        /// </summary>
        private readonly FloatRange tempRange;
        /// <summary>
        /// Pending spawn positions: filled by InitCurrencies and drained from the end by
        /// SpawnCurrencies.
        /// </summary>
        private readonly List<Vector2> positions;

        private GameObject toSpawn;
        
        public SoftCurrencyProvider(ChallengeController challengeController, CurrencyPool currencyPool,
            LettersPool lettersPool, SoftCurrencyProviderConfig config)
        {
            this.challengeController = challengeController;
            this.currencyPool = currencyPool;
            this.lettersPool = lettersPool;
            this.config = config;
            
            tempRange = new FloatRange();
            positions = new List<Vector2>();
        }

        public void TryInitCurrencies(ItemGroupSpawnData data, Part part)
        {
            // Random.value lies in [0, 1], so a probability of 0 or less never spawns. Example: a
            // probability of 0.3 spawns when the roll is below 0.3.
            var probabilityValue = Random.value;
            if (probabilityValue < data.Probability.GetValue(part.Start.x))
            {
                InitCurrencies(data, part);
            }
        }

        private void InitCurrencies(ItemGroupSpawnData data, Part part)
        {
            bool isValidManual = CanSpawnManual(data);
            bool isValidPresets = CanSpawnPresets(data);
            bool isValidAligned = CanSpawnAligned(data);
            
            if (!isValidManual && !isValidAligned && !isValidPresets)
            {
                return;
            }

            // Manual and preset offsets are relative to this midpoint. Example: a start of (0,0)
            // and an end of (10,4) give (5,2).
            var mid = (part.Start + part.End) / 2f;
            
            if (isValidManual)
            {
                AddManualPositions(data, mid);
            }

            if (isValidPresets)
            {
                AddPresetsPositions(data, mid);
            }

            if (isValidAligned)
            {
                AddAlignedPositions(data, part, mid);
            }
        }

        private static bool CanSpawnManual(ItemGroupSpawnData data)
        {
            return data.Positions != null && data.Positions.Length > 0;
        }

        private void AddManualPositions(ItemGroupSpawnData data, Vector2 mid)
        {
            foreach (var position in data.Positions)
            {
                // The cast drops the z of the stored offset.
                positions.Add(mid + (Vector2)position);
            }
        }

        private static bool CanSpawnPresets(ItemGroupSpawnData data)
        {
            return data.Presets != null && data.Presets.Length > 0;
        }

        private void AddPresetsPositions(ItemGroupSpawnData data, Vector2 mid)
        {
            foreach (var presetData in data.Presets)
            {
                // A preset type outside these two cases adds no positions.
                switch (presetData.Preset.Type)
                {
                    case ItemPresetData.TypeEnum.Manual:
                        AddManualPresetPositions(presetData, mid);
                        break;
                    
                    case ItemPresetData.TypeEnum.Circle:
                        AddCirclePresetPositions(presetData, mid);
                        break;
                }
            }
        }

        private void AddManualPresetPositions(ItemPresetSpawnData data, Vector2 mid)
        {
            foreach (var position in data.Preset.Positions)
            {
                // Each preset point is rotated about the preset origin first and then moved by the
                // spawn offset, so Offset itself is not rotated.
                positions.Add(mid + data.Offset + position.GetRotated(data.Rotation));
            }
        }

        private void AddCirclePresetPositions(ItemPresetSpawnData data, Vector2 mid)
        {
            var min = data.Preset.AngleRange.Min;
            var max = data.Preset.AngleRange.Max;
            var delta = data.Preset.AngleDelta;
            var preset = data.Preset;

            // Example: a range of 0 to 90 with delta 45 gives angles 0, 45 and 90, which means
            // three points at Radius from the center, starting from the up vector.
            for (var angle = min; angle <= max; angle += delta)
            {
                positions.Add(mid + data.Offset + Vector2.up.GetRotated(data.Rotation + angle) *  preset.Radius);
                // A zero delta would never advance the angle. The check comes after the add, so a
                // zero delta yields exactly one point at Min.
                if (Mathf.Abs(delta) < Mathf.Epsilon)
                {
                    break;
                }
            }
        }

        private static bool CanSpawnAligned(ItemGroupSpawnData data)
        {
            // Both arrays must be non-null, and at least one of them must have entries.
            return data.AlignXRanges != null && data.AlignYRanges != null &&
                   (data.AlignXRanges.Length > 0 || data.AlignYRanges.Length > 0);
        }

        private void AddAlignedPositions(ItemGroupSpawnData data, Part part, Vector3 partPosition)
        {
            for (var i = 0; i < data.AlignXRanges.Length; i++)
            {
                var alignXRange = data.AlignXRanges[i];
                // X ranges are offsets from the midpoint's x.
                var min = partPosition.x + alignXRange.Min;
                var max = partPosition.x + alignXRange.Max;

                // Example: a midpoint x of 5, a range of [-2, 2] and an interval of 1 give x
                // values 3, 4, 5, 6 and 7.
                for (var x = min; x <= max; x += data.AlignIntevalX)
                {
                    // The plus-or-minus epsilon window selects the segment that covers exactly
                    // this x.
                    tempRange.Min = x - Mathf.Epsilon;
                    tempRange.Max = x + Mathf.Epsilon;
                    var segment = data.AlignType == ItemGroupSpawnData.AlignTypeEnum.Bot
                        ? part.GetLowestSegment(tempRange)
                        : part.GetHighestSegment(tempRange);

                    // An x with no segment gets no items, but the loop still moves on to the next
                    // x.
                    if (segment != null)
                    {
                        // Y ranges are offsets from the segment's height at this x.
                        var yMin = segment.GetY(x);

                        for (var j = 0; j < data.AlignYRanges.Length; j++)
                        {
                            var alignYRange = data.AlignYRanges[j];

                            var localMin = yMin + alignYRange.Min;
                            var localMax = yMin + alignYRange.Max;

                            for (var y = localMin; y <= localMax; y += data.AlignIntevalY)
                            {
                                positions.Add(new Vector2(x, y));
                                // As with the circle preset, a zero interval adds one point and
                                // then stops.
                                if (Mathf.Abs(data.AlignIntevalY) < Mathf.Epsilon)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // A zero x interval checks only the range minimum.
                    if (Mathf.Abs(data.AlignIntevalX) < Mathf.Epsilon)
                    {
                        break;
                    }
                }
            }
        }

        public void SpawnCurrencies()
        {
            // Runs at least once per call, even when ItemsSpawnedPerFrame is 0 or negative.
            // Example: a value of 3 spawns up to three queued positions per frame.
            for (var i = 0; i < Mathf.Max(1, config.ItemsSpawnedPerFrame); i++)
            {
                // Taking the last element means RemoveAt shifts nothing. When the list is empty,
                // the batch ends early.
                var index = positions.Count - 1;
                if (index < 0)
                {
                    return;
                }

                SpawnItem(positions[index]);
                positions.RemoveAt(index);
            }
        }

        private void SpawnItem(Vector3 position)
        {
            // A letter is used only when no challenge is active and the letters pool yields one.
            // In every other case a currency item is fetched.
            if (challengeController.IsActive() || !lettersPool.TryGetNext(out toSpawn))
            {
                toSpawn = currencyPool.FetchNext().gameObject;
            }

            // The stored Vector2 arrives here as a Vector3 with z set to 0.
            toSpawn.transform.position = position;
        }
    }
}
