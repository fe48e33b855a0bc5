/*
 * Runs one trolley's life cycle. It listens for player health updates and, once health falls to
 * the trolley's number, marks the trolley destroyed. It then raises its drag, moves it to the
 * destroyed layer after a delay and deactivates it once it falls below a height. Awake caches
 * components through the virtual Init, and Start records the default layer and angular drag that
 * InitForContinue restores for a continue or a new run.
 */
using System;
using System.Collections;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Utilities;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[RequireComponent(typeof(Rigidbody2D))]
	public class TrolleyController : MonoBehaviour, IContinueAware, IPreparable
	{
		/// <summary>
		/// Raised once per destruction, because Running is cleared first. TrolleyTrailController
		/// listens to it.
		/// </summary>
		public UnityAction OnDestroyed;

		[Header("Settings")]
		[SerializeField]
		protected int number;

		[SerializeField]
		private float fallDelay;

		[SerializeField]
		private float inactivatorInterval;

		[SerializeField]
		private float minActiveY;

		[SerializeField]
		private float deadAngularDrag;

		[Header("Dependencies")]
		[SerializeField]
		private GameContext gameContext;

		protected PlayerHealthController healthController;

		protected Rigidbody2D rigidBody;

		private int defaultLayer;

		private float defaultAngularDrag;

		/// <summary>
		/// WaitForSeconds objects are built once in Init and reused by every coroutine run, so a
		/// later change to fallDelay or inactivatorInterval has no effect after Awake.
		/// </summary>
		private WaitForSeconds fallDelayEnumerator;

		private WaitForSeconds inactivatorEnumerator;

		protected bool Running;

		private void Awake()
		{
			this.Init();
		}

		protected virtual void Init()
		{
			this.rigidBody = base.GetComponent<Rigidbody2D>();
			this.fallDelayEnumerator = new WaitForSeconds(this.fallDelay);
			this.inactivatorEnumerator = new WaitForSeconds(this.inactivatorInterval);
			// Must run in Awake, before OnEnable subscribes through healthController.
			this.healthController = this.gameContext.PlayerHealthController;
		}

		private void Start()
		{
			this.Running = true;
			this.defaultLayer = base.gameObject.layer;
			this.defaultAngularDrag = this.rigidBody.angularDrag;
		}

		public void Prepare()
		{
			this.InitForContinue();
		}

		public virtual void InitForContinue()
		{
			// Stopping coroutines cancels any pending layer switch or fall check from an earlier
			// destruction.
			base.StopAllCoroutines();
			this.Running = true;
			base.gameObject.layer = this.defaultLayer;
			this.rigidBody.velocity = Vector3.zero;
			this.rigidBody.angularVelocity = 0f;
			this.rigidBody.angularDrag = this.defaultAngularDrag;
			this.rigidBody.WakeUp();
		}

		private void OnEnable()
		{
			this.healthController.OnPlayerHealthUpdated += this.ProcessPlayerHealthUpdated;
		}

		private void OnDisable()
		{
			if (this.healthController != null)
			{
				this.healthController.OnPlayerHealthUpdated -= this.ProcessPlayerHealthUpdated;
			}
		}

		private void ProcessPlayerHealthUpdated(float health)
		{
			// Health at or below the number destroys the trolley. With number 2, a health of 2
			// destroys it and a health of 3 does not.
			if (this.Running && health - this.number < Mathf.Epsilon)
			{
				this.Destroy();
			}
		}

		protected virtual void Destroy()
		{
			this.rigidBody.angularDrag = this.deadAngularDrag;
			this.Running = false;
			base.StartCoroutine(this.SwitchLayer());
			base.StartCoroutine(this.UpdateActive());
			if (this.OnDestroyed != null)
			{
				this.OnDestroyed();
			}
		}

		private IEnumerator SwitchLayer()
		{
			yield return this.fallDelayEnumerator;
			base.gameObject.layer = LayersManager.Destroyed;
		}

		/// <summary>
		/// Polls the height once per inactivatorInterval rather than every frame, and ends after
		/// deactivating the object.
		/// </summary>
		private IEnumerator UpdateActive()
		{
			while (true)
			{
				if (base.transform.position.y < this.minActiveY)
				{
					base.gameObject.SetActive(false);
					break;
				}
				yield return this.inactivatorEnumerator;
			}
		}
	}
}
