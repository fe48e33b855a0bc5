/*
 * Base for path part configs: it holds the spawn group and probability assets common to all parts
 * plus a border flag, and leaves building the random part data to each subclass.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    public abstract class PartConfig<TData> : BaseConfig, IExtendedPartConfig<TData>
    {
        [Header("Spawn Settings")]
        [SerializeField]
        private GroupConfig groupConfig;

        [SerializeField]
        private ProbabilityConfig probability;

        [Header("Border Settings")]
        [SerializeField]
        protected bool border;

        public GroupConfig GroupConfig => groupConfig;

        public abstract TData GetRandom();

        /// <summary>
        /// Evaluates the assigned ProbabilityConfig's range at x.
        /// </summary>
        public float GetProbability(float x)
        {
            return probability.Probability.GetValue(x);
        }
    }
}
