/*
 * Uses the same per-frame state rules as TrolleyAnimator. On each state change it plays the
 * particle systems whose config entries list that exact old-to-new transition.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	public class TrolleyParticleLauncher : MonoBehaviour
	{
		[Header("Settings")] 
		public int Number;

		[SerializeField]
		private TrolleyParticleLauncherConfig config;
		
		[SerializeField]
		private ParticleSystem[] particleSystems;

		[Header("Dependencies")]
		public PlayerGroundController PlayerGroundController;
		public PlayerHealthController PlayerHealthController;

		public Inputs.InputController InputController;

		public Rigidbody2D PlayerBody;
		
		private TrolleyStateEnum state;
		private TrolleyStateEnum State
		{
			set
			{
				if (state != value)
				{
					// Called before state is overwritten so the old value can serve as the
					// transition's source. At startup that source is Idle.
					TryLaunchParticles(state, value);
					state = value;
				}
			}
		}

		private void TryLaunchParticles(TrolleyStateEnum prevState, TrolleyStateEnum nextState)
		{
			foreach (var entry in config.Entries)
			{
				foreach (var data in entry.LaunchOnTransitions)
				{
					if (data.From == prevState && data.To == nextState)
					{
						foreach (var index in entry.ParticleSystemIndicies)
						{
							particleSystems[index].Play();
						}
						// Stops scanning this entry's transitions, so its systems play once per
						// change; later entries are still checked.
						break;
					}
				}
			}
		}
		
		private void Update()
		{
			if (PlayerHealthController.Health < Number + 0.5f)
			{
				State = TrolleyStateEnum.Dead;
			}
			else if (PlayerGroundController.IsNearGround)
			{
				// The threshold comes from this component's own config, separate from the
				// animator's.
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
