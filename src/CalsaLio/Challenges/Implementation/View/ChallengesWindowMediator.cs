using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// Lists every challenge in config order, numbered from 1 and marked when completed.
	/// </summary>
	public class ChallengesWindowMediator : HMediator<ChallengesWindow>
	{
		[Inject] private IChallengesModel challengesModel;

		public override void OnRegister()
		{
			var ids = challengesModel.GetChallengesIds();
			for (int i = 0; i < ids.Count; i++)
				View.AddItem().Setup(ids[i], i + 1, challengesModel.IsCompleted(ids[i]));
		}
	}
}
