/*
 * Each frame classifies the trolley as Dead, Idle, Accelerating, Running or Flying from its
 * health, ground contact, speed and input. It writes the state's number to the Animator's "state"
 * integer only when that state changes.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	public class TrolleyAnimator : MonoBehaviour
	{
		[Header("Settings")] 
		public int Number;

		[SerializeField]
		private TrolleyAnimatorConfig config;
		
		[SerializeField]
		private Animator animator;

		[Header("Dependencies")]
		public PlayerGroundController PlayerGroundController;
		public PlayerHealthController PlayerHealthController;

		public Inputs.InputController InputController;

		public Rigidbody2D PlayerBody;
		
		/// <summary>
		/// Starts at Idle, the enum's zero value, so a first Idle result sends nothing to the
		/// Animator.
		/// </summary>
		private TrolleyStateEnum state;
		
		private TrolleyStateEnum State
		{
			set
			{
				if (state != value)
				{
					state = value;
					animator.SetInteger("state", (int) state);
				}
			}
		}
		
		private void Update()
		{
			// Dead is checked first. With Number 2, health 2 gives 2 < 2.5, so the trolley counts
			// as dead whatever its motion.
			if (PlayerHealthController.Health < Number + 0.5f)
			{
				State = TrolleyStateEnum.Dead;
			}
			else if (PlayerGroundController.IsNearGround)
			{
				if (PlayerBody.velocity.magnitude < config.MaxIdleSpeed)
				{
					State = TrolleyStateEnum.Idle;
				}
				else if (InputController.IsInputOn)
				{
					State = TrolleyStateEnum.Accelerating;
				}
				else
				{
					State = TrolleyStateEnum.Running;
				}
			}
			else
			{
				State = TrolleyStateEnum.Flying;
			}
		}
	}
}
