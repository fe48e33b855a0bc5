/*
 * Empty component with no behaviour of its own.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Level
{
    public class Rock : MonoBehaviour
    {
    }
}
