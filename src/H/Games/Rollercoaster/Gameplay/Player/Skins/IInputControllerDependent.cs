/*
 * Receives the input controller through a setter.
 */
using H.Games.Rollercoaster.Inputs;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public interface IInputControllerDependent
    {
        InputController InputController { set; }
    }
}
