/*
 * Receives the player's ground controller through a setter.
 */
namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public interface IGroundControllerDependent
    {
        PlayerGroundController PlayerGroundController { set; }
    }
}
