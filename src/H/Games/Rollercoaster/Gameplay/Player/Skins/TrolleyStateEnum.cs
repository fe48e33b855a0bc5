/*
 * Trolley states, from idle through running, accelerating and flying to dead.
 */
namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public enum TrolleyStateEnum
    {
        Idle,
        Running,
        Accelerating,
        Flying,
        Dead
    }
}
