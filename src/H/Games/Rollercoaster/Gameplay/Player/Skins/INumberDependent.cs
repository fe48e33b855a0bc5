/*
 * Receives an integer number through a setter.
 */
namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public interface INumberDependent
    {
        int Number { set; }
    }
}
