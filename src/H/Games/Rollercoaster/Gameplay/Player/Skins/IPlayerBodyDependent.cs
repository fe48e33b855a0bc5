/*
 * Receives the player's 2D rigidbody through a setter.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public interface IPlayerBodyDependent
    {
        Rigidbody2D PlayerBody { set; }
    }
}
