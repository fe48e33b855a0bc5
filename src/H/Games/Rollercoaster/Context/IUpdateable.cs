namespace H.Games.Rollercoaster.Context
{
    /// <summary>
    /// Unit should be updatable.
    /// </summary>
    public interface IUpdateable 
    {
        /// <summary>
        /// Called each frame from MonoUpdater.
        /// Change state of unit.
        /// 
        /// Note: Should be called in lifecycle!
        /// </summary>
        /// <param name="deltaTime">Time between frames.</param>
        void Update(float deltaTime);
    }
}
