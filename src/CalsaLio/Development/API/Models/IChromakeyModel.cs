/*
 * Declares a settable enabled flag and a settable Unity Color for a chromakey.
 */
using UnityEngine;

namespace CalsaLio.Development.API.Models
{
    public interface IChromakeyModel
    {
        bool IsEnabled { get; set; }
        Color Color { get; set; }
    }
}
