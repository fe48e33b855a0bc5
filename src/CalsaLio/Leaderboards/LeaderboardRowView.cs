using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Leaderboards
{
	/// <summary>
	/// One leaderboard row: rank, avatar, nickname and score; the player's own row is marked.
	/// </summary>
	public class LeaderboardRowView : MonoBehaviour
	{
		[SerializeField] private TMP_Text rankText;
		[SerializeField] private Image avatarImage;
		[SerializeField] private TMP_Text nicknameText;
		[SerializeField] private TMP_Text scoreText;
		[SerializeField] private GameObject mineMark;

		public void Setup(LeaderboardNodeData data, Sprite avatar)
		{
			rankText.text = data.Rank.ToString();
			avatarImage.sprite = avatar;
			nicknameText.text = data.Nickname;
			scoreText.text = data.Score.ToString();
			mineMark.SetActive(data.IsMine);
		}
	}
}
