/*
 * Receives the trolley controller through a setter.
 */
namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public interface ITrolleyControllerDependent
    {
        TrolleyController TrolleyController { set; }
    }
}
