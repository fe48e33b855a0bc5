using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Utilities.MinMax
{
    /// <summary>
    /// Private fields are serialized through Serializable subclasses such as MinMaxFloat.
    /// </summary>
    public class MinMaxRange<T> where T : IComparable
    {
        [SerializeField] 
        private T min;
        
        [SerializeField] 
        private T max;
        
        public MinMaxRange()
        {
            min = default;
            max = default;
        }
        
        /// <summary>
        /// Values are stored as given; unlike the setters, this constructor does not keep min at or
        /// below max.
        /// </summary>
        public MinMaxRange(T min, T max)
        {
            this.min = min;
            this.max = max;
        }
        
        public T Min
        {
            get => min;
            // Min is clamped to the current max, so order matters: on a (0,0) range, Min = 3 stays
            // 0 unless Max is set first.
            set => min = value.CompareTo(max) <= 0 
                ? value : max;
        }

        public T Max
        {
            get => max;
            // Max is clamped to the current min, e.g. with min 5, Max = 2 becomes 5.
            set => max = value.CompareTo(min) >= 0
                ? value : min;
        }

        /// <returns> True if the value is within the range, false otherwise. </returns>
        public bool IsInRange(T value)
        {
            // Both ends are inclusive.
            return value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;
        }

        /// <returns> True if the value is less than the minimum, false otherwise. </returns>
        public bool IsLower(T value)
        {
            return value.CompareTo(min) < 0;
        }

        /// <returns> True if the value is greater than the maximum, false otherwise. </returns>
        public bool IsHigher(T value)
        {
            return value.CompareTo(max) > 0;
        }
    }
}
