using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	/// <summary>
	/// Covariant: a controller with derived data can be used as one typed with
	/// PowerUpControllerData.
	/// </summary>
	public interface IPowerUpController<out TPowerUpControllerData> where TPowerUpControllerData : PowerUpControllerData
	{
		/// <summary>
		/// Delegate properties: assigning with = replaces existing listeners, so combine with +=.
		/// </summary>
		UnityAction<PowerUpControllerStateEnum> OnStateChanged { get; set; }
		
		UnityAction OnActivated { get; set; }
		UnityAction OnDeactivated { get; set; }
		
		PowerUpControllerStateEnum State { get; }
		TPowerUpControllerData ControllerData { get; }
	}
	
	public enum PowerUpControllerStateEnum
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
		ReachedLimit
	}
}
