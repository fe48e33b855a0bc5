using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
    /// <summary>
    /// Marks an array field whose elements are titled with the value of a named member inside each
    /// element.
    /// </summary>
    public class ArrayElementTitleAttribute : PropertyAttribute
    {
        /// <summary>
        /// Pass the name of the property inside the elemen to use as the name for each one.
        /// </summary>
        public readonly string varname;

        public ArrayElementTitleAttribute(string elementTitleVar)
        {
            this.varname = elementTitleVar;
        }

    }
}
