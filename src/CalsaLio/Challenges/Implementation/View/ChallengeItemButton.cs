using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// One entry of the challenges list: shows its number and whether it is completed.
	/// </summary>
	public class ChallengeItemButton : HButton
	{
		[SerializeField] private Text numberText;
		[SerializeField] private GameObject completedMark;

		public string ChallengeId { get; private set; }

		public void Setup(string challengeId, int number, bool isCompleted)
		{
			ChallengeId = challengeId;
			numberText.text = number.ToString();
			completedMark.SetActive(isCompleted);
		}
	}
}
