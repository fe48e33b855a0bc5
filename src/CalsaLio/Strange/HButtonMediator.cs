namespace CalsaLio.Strange
{
	/// <summary>
	/// Mediator of an HButton; subclasses handle its clicks in OnClick.
	/// </summary>
	public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
	{
		public override void OnRegister()
		{
			View.OnClick += OnClick;
		}

		public override void OnRemove()
		{
			View.OnClick -= OnClick;
		}

		protected abstract void OnClick();

		protected virtual void Hide()
		{
			View.Hide();
		}

		protected void Show()
		{
			View.Show();
		}
	}
}
