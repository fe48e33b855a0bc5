/*
 * Handles a thumbs-down vote. It marks the app as rated, so the rate window is not offered again,
 * and opens the feedback window instead of the store page.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Rate.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Rate.Implementation
{
	public class DownVoteButtonMediator : HButtonMediator<DownVoteButton>
	{
		[Inject] 
		private WindowFactory windowFactory;

		[Inject]
		private IRaterModel raterModel;
		
		protected override void OnClick()
		{
			// This is set before the window opens, so the vote counts even if the feedback window
			// is dismissed.
			raterModel.IsRated = true;
			windowFactory.CreateWindow<FeedbackWindow>().Show();
		}
	}
}
