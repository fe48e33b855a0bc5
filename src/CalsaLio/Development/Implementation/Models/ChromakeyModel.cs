/*
 * Holds whether the chromakey is on and its color, as plain settable state with no logic.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Models
{
    [UsedImplicitly]
    public class ChromakeyModel : IChromakeyModel
    {
        public bool IsEnabled { get; set; }
        public Color Color { get; set; }
    }
}
