/*
 * Named colour constants. Each getter returns a new Color whose 0–1 channels are about the 0–255
 * values in the comment above divided by 255.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
	public static class ColorsPresets
	{
		// Red - 241 / 0 / 15 / 255
		public static Color DorraniaRed
		{
			// Example: 241 / 255 ≈ 0.945 and 15 / 255 ≈ 0.059.
			get { return new Color(0.945f, 0f, 0.059f, 1f); }
		}

		// Red - 235 / 102 / 81 / 255
		public static Color LightRed
		{
			get { return new Color(0.921f, 0.400f, 0.317f, 1f); }
		}

		// Green - 49 / 219 / 17 / 255
		public static Color LightGreen
		{
			get { return new Color(0.19f, 0.86f, 0.06f, 1f); }
		}

		// Green - 38 / 176 / 14 / 255
		public static Color DarkGreen
		{
			get { return new Color(0.15f, 0.69f, 0.05f, 1f); }
		}

		// Light Gray - 176 / 176 / 176 / 255
		public static Color Disabled
		{
			get { return new Color(0.690f, 0.690f, 0.690f, 1f); }
		}
	}
}
