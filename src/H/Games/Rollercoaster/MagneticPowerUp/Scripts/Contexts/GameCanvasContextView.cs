/*
 * Scene component that ties the game canvas context type to a view.
 */
using CalsaLio.Strange;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Contexts
{
    public class GameCanvasContextView : HContextView<GameCanvasContext>
    {
    }
}
