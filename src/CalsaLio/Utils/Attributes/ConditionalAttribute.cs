/*
 * Property attribute that only records the name of a condition property, given in its constructor.
 * It has no behaviour of its own.
 */
using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
    public class ConditionalAttribute : PropertyAttribute
    {
        #region Fields

        public readonly string conditionProperty;

        #endregion

        #region Constructors

        public ConditionalAttribute(string conditionProperty)
        {
            this.conditionProperty = conditionProperty;
        }

        #endregion
    }
}
