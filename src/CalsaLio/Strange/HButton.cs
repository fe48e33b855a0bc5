using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using View = strange.extensions.mediation.impl.View;

namespace CalsaLio.Strange
{
	/// <summary>
	/// View of the Button on the same object: raises OnClick on its clicks, none while it hides. Show
	/// and Hide scale the object in and out; without animation they switch it at once and ignore the
	/// delay.
	/// </summary>
	[RequireComponent(typeof(Button))]
	public class HButton : View
	{
		private const float AnimationDuration = 0.25f;

		public event UnityAction OnClick;

		/// <summary>
		/// Raised once a Show has finished.
		/// </summary>
		public event UnityAction OnShow;

		private Button myButton;
		private bool hiding;

		public Button MyButton => myButton != null ? myButton : myButton = GetComponent<Button>();

		protected override void Awake()
		{
			base.Awake();
			MyButton.onClick.AddListener(() =>
			{
				if (!hiding)
					OnClick?.Invoke();
			});
		}

		/// <summary>
		/// Activates the object and scales it up from zero after the delay (unscaled time). Returns the
		/// animation's duration, 0 without animation.
		/// </summary>
		public virtual float Show(float delay = 0, bool shouldAnimate = true)
		{
			transform.DOKill();
			hiding = false;
			gameObject.SetActive(true);
			if (!shouldAnimate)
			{
				transform.localScale = Vector3.one;
				OnShowCompletedHandler();
				return 0;
			}

			transform.localScale = Vector3.zero;
			transform.DOScale(1f, AnimationDuration).SetDelay(delay).SetUpdate(true).OnComplete(OnShowCompletedHandler);
			return AnimationDuration;
		}

		/// <summary>
		/// Scales the object down to zero after the delay, then deactivates it.
		/// </summary>
		public virtual float Hide(float delay = 0, bool shouldAnimate = true)
		{
			transform.DOKill();
			hiding = true;
			if (!shouldAnimate)
			{
				OnHideCompleteHandler();
				return 0;
			}

			transform.DOScale(0f, AnimationDuration).SetDelay(delay).SetUpdate(true).OnComplete(OnHideCompleteHandler);
			return AnimationDuration;
		}

		public void Hide(bool shouldAnimate)
		{
			Hide(0, shouldAnimate);
		}

		protected void OnShowCompletedHandler()
		{
			OnShow?.Invoke();
		}

		/// <summary>
		/// Deactivates the object.
		/// </summary>
		protected void OnHideCompleteHandler()
		{
			hiding = false;
			gameObject.SetActive(false);
		}

		public virtual void EnableButton()
		{
			MyButton.interactable = true;
		}

		public virtual void DisableButton()
		{
			MyButton.interactable = false;
		}

		public void SetButtonColors(ColorBlock colors)
		{
			MyButton.colors = colors;
		}
	}
}
