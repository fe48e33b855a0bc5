namespace H.Games.Rollercoaster.Output.Vip
{
    /// <summary>
    /// Matches VipSubscriptionControllerStateEnum member for member; change both together.
    /// </summary>
    public enum VipSubscriptionButtonStateEnum
    {
        /// <summary>
        /// Disabled by gameplay.
        /// </summary>
        Disabled,
        /// <summary>
        /// Enabled by gameplay.
        /// </summary>
        Active,
        /// <summary>
        /// How many passengers you have to catch.
        /// </summary>
        Locked,
        /// <summary>
        /// Reached usage limit.
        /// </summary>
        Used
    }
}
