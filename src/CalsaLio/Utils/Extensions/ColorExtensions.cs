/*
 * Colour helpers: one replaces alpha, the other darkens or lightens the RGB channels in 0–255 byte
 * space while keeping alpha.
 */
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class ColorExtensions
    {
        public static Color FromAlpha(this Color color, float alpha)
        {
            return new Color(color.r, color.g, color.b, alpha);
        }

        public static Color ChangeColorBrightness(this Color color, float correctionFactor)
        {
            // Converting to Color32 puts the channels in 0–255. A factor from -1 to 1 keeps
            // results inside that range.
            Color32 col = color;
            float red = col.r;
            float green = col.g;
            float blue = col.b;

            // A negative factor darkens by scaling. Example: -0.25 gives a multiplier of 0.75, so
            // red 200 becomes 150.
            if(correctionFactor < 0)
            {
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            } else
            {
                // A positive factor moves each channel toward 255. Example: 0.5 with red 100 gives
                // 155 × 0.5 + 100 = 177.5.
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            // The byte cast drops fractions, so 177.5 becomes 177.
            col.r = (byte)red;
            col.g = (byte)green;
            col.b = (byte)blue;

            // Color32 converts back to a Color with 0–1 channels on return.
            return col;
        }

    }
}
