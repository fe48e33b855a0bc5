/*
 * Gives the factor that turns density-independent units into pixels, based on screen dpi over a
 * base of 160. Other platforms get 1.
 */
using System;
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class DisplayUtils
    {
        #region Properties

        public static float DpToPxScaleFactor
        {
            get
            {
                var correctionQuotient = 1f;

                if (ApplicationUtil.Platform == RuntimePlatform.Android)
                {
                    // Rounded to one decimal: 420 dpi gives 2.625, which becomes 2.6.
                    correctionQuotient = (float)Math.Round(Screen.dpi / 160, 1);
                }
                else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // Rounded to a whole number: 326 dpi gives 2.0375, which becomes 2.
                    correctionQuotient = Mathf.RoundToInt(Screen.dpi / 160);
                }

                return correctionQuotient;
            }
        }

        #endregion
    }
}
