/*
 * Describes one sound type: its clips, pitches and volume. It steps through the clips and pitches
 * on each play. GetNextClip picks clips in order or at random. GetNextPitch picks pitches
 * ascending, descending or at random. Each keeps its place in an index that is not serialized and
 * starts at -1. An empty clip array yields null and an empty pitch array yields 1. SoundPlayer
 * asks for a clip and, for normal plays, then for a pitch.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using Random = UnityEngine.Random;

namespace H.Games.Rollercoaster.Gameplay.Sound
{
    [Serializable]
    public class SoundData
    {
        [SerializeField] private SoundTypeEnum type;
        [SerializeField] private PlayOrderEnum playOrder;
        [SerializeField] private AudioClip[] clips;
        [SerializeField] private PitchOrderEnum pitchOrder;
        [SerializeField] private float[] pitches;
        [SerializeField] private float volume = .5f;
        
        /// <summary>
        /// The index starts at -1 so that the first ordered call returns index 0.
        /// </summary>
        private int currentClip = -1;
        private int currentPitch = -1;

        public SoundTypeEnum Type => type;
        public float Volume => volume;
        public float[] Pitches {
            get => pitches;
            set => pitches = value;
        }

        public AudioClip GetNextClip()
        {
            switch (playOrder)
            {
                case PlayOrderEnum.Ordered: return GetNextOrderedClip();
                case PlayOrderEnum.Random: return GetNextRandomClip();
                // Thrown for any play order value outside the two defined cases.
                default: throw new InvalidEnumArgumentException();
            }
        }
        
        private AudioClip GetNextOrderedClip()
        {
            // A null clip makes SoundPlayer skip the play entirely.
            if (clips.Length <= 0)
                return null;
            
            currentClip ++;
            currentClip %= clips.Length;
            return clips[currentClip];
        }

        private AudioClip GetNextRandomClip()
        {
            if (clips.Length <= 0)
                return null;

            // The random step is 1 to Length-1, so the same clip never plays twice in a row.
            currentClip += Random.Range(1, clips.Length);
            currentClip %= clips.Length;
            return clips[currentClip];
        }
        
        public float GetNextPitch()
        {
            switch (pitchOrder)
            {
                case PitchOrderEnum.Ascending: return GetNextAscendingPitch();
                case PitchOrderEnum.Descending: return GetNextDescendingPitch();
                case PitchOrderEnum.Random: return GetNextRandomPitch();
                default: throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Example: with three pitches, successive calls return indices 0, 1, 2, 0.
        /// </summary>
        private float GetNextAscendingPitch()
        {
            if (pitches.Length <= 0)
                return 1f;
            
            currentPitch ++;
            currentPitch %= pitches.Length;
            return pitches[currentPitch];
        }

        private float GetNextDescendingPitch()
        {
            if (pitches.Length <= 0)
                return 1f;

            // Starting from -1, the first call wraps to the last index. With three pitches, calls
            // return 2, 1, 0, 2.
            currentPitch --;
            if (currentPitch < 0)
                currentPitch = pitches.Length - 1;
            return pitches[currentPitch];
        }

        private float GetNextRandomPitch()
        {
            if (pitches.Length <= 0)
                return 1f;
            
            // As with random clips, the step is 1 to Length-1, so the same pitch never repeats
            // twice in a row.
            currentPitch += Random.Range(1, pitches.Length);
            currentPitch %= pitches.Length;
            return pitches[currentPitch];
        }
        
        /// <summary>
        /// After a reset, the next ascending pitch is the first one and the next descending pitch
        /// is the last one.
        /// </summary>
        public void ResetPitch()
        {
            currentPitch = -1;
        }
        
        /// <summary>
        /// Numbers are grouped by area. Unity stores enum fields as integers, so renumbering would
        /// change which type the saved entries point to.
        /// </summary>
        public enum SoundTypeEnum
        {
            SimpleLanding,
            PerfectLanding,
            CrashLanding,
            LavaCrash,
            PlayerDamage = 10,
            PlayerDeath,
            TrolleyEngine = 20,
            ScoreUpdated = 30,
            HighScoreReached,
            LoopScored,
            CollectSoftCurrency,
            ActivateMagnet = 40
        }
        
        private enum PlayOrderEnum
        {
            Ordered,
            Random
        }
        
        private enum PitchOrderEnum
        {
            Ascending,
            Descending,
            Random
        }
    }
}
