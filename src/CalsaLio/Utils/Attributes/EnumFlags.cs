/*
 * Marker property attribute that carries no data or behaviour.
 */
using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
	public class EnumFlagsAttribute : PropertyAttribute
	{
		public EnumFlagsAttribute() { }
	}
}
