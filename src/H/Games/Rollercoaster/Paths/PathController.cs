/*
 * Keeps a track of Part objects, ordered along x, around the player. Start lays a starting ramp
 * and a join. A coroutine then alternates between appending a random part, plus an optional join,
 * ahead of the player, and returning the oldest part to the pools once it falls behind.
 * GetSegmentFor walks the list from the last found index. The Rebuild methods trim the list when a
 * run restarts or continues. The loop ends at zero health, and InitForContinue starts it again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Parts;
using H.Games.Rollercoaster.Paths.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths
{
    public class PathController : MonoBehaviour, IContinueAware
    {
        [Header("Settings")]
        [SerializeField] private PathControllerConfig config;

        [Header("Dependencies")]
        [SerializeField] private Transform playerTransform;
        [SerializeField] private GameContext gameContext;
        private PlayerHealthController playerHealthController;

        private List<Part> parts;

        private WaitForSeconds cleanUpEnumerator;

        /// <summary>
        /// Part index found by the last lookup; the next search starts from here.
        /// </summary>
        private int prevIndex;

        private FloatRange range;

        public Part FirstPart => parts[0];

        private void Awake()
        {
            parts = new List<Part>();
            // Halved because each loop pass yields twice, so one add-and-remove pass lasts
            // CleanUpInterval. The same wait object serves every yield.
            cleanUpEnumerator = new WaitForSeconds(config.CleanUpInterval / 2);
            range = new FloatRange();
            playerHealthController = gameContext.PlayerHealthController;
        }

        private void Start()
        {
            InitPath();
        }

        private void OnEnable()
        {
            StartCoroutine(UpdatePath());
        }

        public void InitForContinue()
        {
            StartCoroutine(UpdatePath());
        }

        private IEnumerator UpdatePath()
        {
            // Skips a frame so that, on the first enable, Start has built the initial parts before
            // the last one is read.
            yield return null;
            while(enabled && playerHealthController.Health > 0)
            {
                TryAddNewPart();
                yield return cleanUpEnumerator;
                TryRemoveOldPart();
                yield return cleanUpEnumerator;
            }
        }

        private void TryAddNewPart()
        {
            if (CanAddNewPart())
            {
                AppendPath();
            }
        }

        private bool CanAddNewPart()
        {
            // Example: with VisibleOffset 20, the player at x 100 and the last part starting at
            // 115, 15 < 20, so a part is added.
            return parts.Last().Start.x - playerTransform.position.x < config.VisibleOffset;
        }

        private void TryRemoveOldPart()
        {
            if (parts.Count > 0)
            {
                Part firstPart = parts[0];
                if (CanRemovePart(firstPart))
                {
                    gameContext.ActivatorPool.Return(firstPart.CircleActivators);
                    gameContext.DeactivatorPool.Return(firstPart.Deactivators);
                    ReturnSegments(firstPart);
                    parts.RemoveAt(0);
                }
            }
        }

        private void ReturnSegments(Part part)
        {
            foreach (Segment segment in part.Segments)
            {
                // SegmentInitializer fetches border segments from BorderPool, so they go back
                // there.
                if (segment.Border)
                {
                    gameContext.BorderPool.Return(segment);
                }
                else
                {
                    gameContext.SegmentPool.Return(segment);
                }
            }
        }

        private bool CanRemovePart(Part part)
        {
            // A part is removable once its end is more than VisibleOffset behind the player; e.g.
            // player at 150, end at 125 and offset 20 give 25 > 20.
            return playerTransform.position.x - part.End.x > config.VisibleOffset;
        }

        private void InitPath()
        {
            Part startPart = gameContext.PartProvider.CreateStartingRamp(config.StartPosition);
            parts.Add(startPart);

            Part joinPart = gameContext.PartProvider.CreateHorizontalJoin(startPart.End);
            parts.Add(joinPart);
        }

        private void AppendPath()
        {
            Vector3 endPoint = parts.Last().End;
            
            Part newPart = gameContext.PartProvider.CreateRandomPart(endPoint);
            // A null part adds nothing. The same check passes on the next pass, so the part is
            // tried again.
            if (newPart != null)
            {
                parts.Add(newPart);
            
                if (config.AddJoins)
                {
                    Part newJoin = gameContext.PartProvider.CreateHorizontalJoin(newPart.End);
                    parts.Add(newJoin);
                }
            }
        }

        public Segment GetSegmentFor(float x)
        {
            // The ±Epsilon range absorbs rounding at part boundaries. A null result means no part
            // covers x.
            InitRange(x);
            int partIndex = GetPartIndexForPosition(range);
            if (partIndex >= 0)
            {
                Part part = parts[partIndex];
                return part.GetLowestSegment(range);
            }
            return null;
        }

        public void RebuildForStart()
        {
            // Index 0, the starting ramp, is kept; every later part is pooled.
            for (int i = 1; i < parts.Count; i++)
            {
                Part part = parts[i];
                gameContext.ActivatorPool.Return(part.CircleActivators);
                gameContext.DeactivatorPool.Return(part.Deactivators);
                ReturnSegments(part);
            }
            parts.RemoveRange(1, parts.Count - 1);
        }

        public void RebuildForContinue(float x)
        {
            //находим сегмент на котором точка x
            InitRange(x);
            int partIndex = GetPartIndexForPosition(range);
            // Nothing is removed when x lies in the first part, or in no part at all (-1).
            if (partIndex > 0)
            {
                //возвращаем в пулы все сегменты
                //удаляем все сегменты от 0 до partIndex - 1
                for (int i = 0; i < partIndex; i ++)
                {
                    Part part = parts[i];
                    gameContext.ActivatorPool.Return(part.CircleActivators);
                    gameContext.DeactivatorPool.Return(part.Deactivators);
                    ReturnSegments(part);
                }
                parts.RemoveRange(0, partIndex);
            }

            //добавляем стартовый сегмент
            Part startPart = gameContext.PartProvider.CreateStartingRamp(config.StartPosition);
            // The new ramp is shifted so its end meets the first remaining part. With no parts
            // left, it stays at StartPosition.
            if (parts.Count > 0)
            {
                AdjustPosition(startPart, parts[0]);
                parts.Insert(0, startPart);
            }
            else
            {
                parts.Add(startPart);
            }
        }

        public void RebuildForFastStart()
        {
            // The last part's end is read before trimming, so the currency pool resets to the far
            // end of the old track.
            gameContext.CurrencyPool.ResetToPosition(parts.Last().End);
            for (int i = 1; i < parts.Count; i++)
            {
                Part part = parts[i];
                gameContext.ActivatorPool.Return(part.CircleActivators);
                gameContext.DeactivatorPool.Return(part.Deactivators);
                ReturnSegments(part);
            }
            parts.RemoveRange(1, parts.Count - 1);

            //добавляем след сегмент
            Part fastStartPart = gameContext.PartProvider.CreateFastStartLine(parts[0].End);
            parts.Add(fastStartPart);
        }

        private int GetPartIndexForPosition(FloatRange xRange)
        {
            if (parts.Count > 0)
            {
                // The cached index may lie past the end after parts were removed, so it is clamped
                // first.
                prevIndex = Mathf.Min(prevIndex, parts.Count - 1);
                prevIndex = Mathf.Max(prevIndex, 0);

                Part part = parts[prevIndex];
                // Walks back while the part starts after the range, then forward while it ends
                // before it, returning -1 if it runs off either end. E.g. with parts 0–10, 10–20
                // and 20–30, cached index 0 and x 25, it steps to 1, then 2, and returns 2.
                while (part.Start.x > xRange.Max)
                {
                    if (prevIndex <= 0)
                    {
                        return -1;
                    }
                    prevIndex--;
                    part = parts[prevIndex];
                }

                while (part.End.x < xRange.Min)
                {
                    if (prevIndex >= (parts.Count - 1))
                    {
                        return -1;
                    }
                    prevIndex++;
                    part = parts[prevIndex];
                }

                return prevIndex;
            }

            return -1;
        }

        private void AdjustPosition(Part partToAdjust, Part nextPart)
        {
            // Example: a part end of (5,2,0) and a next start of (40,1,0) give a shift of
            // (35,-1,0).
            Vector3 translation = nextPart.Start - partToAdjust.End;
            partToAdjust.Translate(translation);
        }

        private void InitRange(float x)
        {
            range.Min = x - MathUtils.Epsilon;
            range.Max = x + MathUtils.Epsilon;
        }
    }
}
