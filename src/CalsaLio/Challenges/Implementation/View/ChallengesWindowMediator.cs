using CalsaLio.Challenges.API.Models;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// Lists every challenge in config order, numbered from 1 and marked when completed. Being shown
	/// resets the count of games played without it.
	/// </summary>
	public class ChallengesWindowMediator : HMediator<ChallengesWindow>
	{
		[Inject] private IChallengesModel challengesModel;
		[Inject] private IChallengesWindowStatistics statistics;

		public override void OnRegister()
		{
			statistics.ResetGamesCounter();
			var ids = challengesModel.GetChallengesIds();
			for (int i = 0; i < ids.Count; i++)
				View.AddItem().Setup(ids[i], i + 1, challengesModel.IsCompleted(ids[i]));
		}
	}
}
