namespace CalsaLio.GameplayUI.Config
{
    /// <summary>
    /// Game state the gameplay UI shows its elements for. Stored as ints; append new members.
    /// </summary>
    public enum GameplayUIState
    {
        Menu,
        Gameplay,
        Pause,
        Continue,
        GameEnd
    }
}
