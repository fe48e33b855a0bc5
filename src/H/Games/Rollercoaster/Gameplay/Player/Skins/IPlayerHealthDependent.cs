/*
 * Receives the player health controller through a setter.
 */
namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public interface IPlayerHealthDependent
    {
        PlayerHealthController PlayerHealthController { set; }
    }
}
