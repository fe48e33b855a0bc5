/*
 * On click, opens a mailto URL addressed to the feedback inbox. The subject is the prefix plus the
 * game name taken from the bundle ID, and the body is prefilled.
 */
namespace CalsaLio.Feedback.Implementation
{
	using API;
	using Strange;
	using Utils;
	using UnityEngine;

	public class SendFeedbackButtonMediator : HButtonMediator<SendFeedbackButton>
	{
		private const string EMAIL_ADRESS = "feedback@studio.example";
		private const string SUBJECT = "Feedback to ";
		private const string BODY = "We always strive to make perfect games, so if there’s anything that bothers you, or any bugs that have impacted your experience, be sure to describe it in as much detail as possible here: \n\n";

		protected override void OnClick()
		{
			SendEmail(EMAIL_ADRESS, SUBJECT + GameName.FromBundleID, BODY);
		}

		private static void SendEmail(string emailAdress = "", string subject = "", string body = "")
		{
			subject = EscapeURL(subject);
			body = EscapeURL(body);

			// Only the subject and body are escaped; the address is inserted as given.
			var mail = $"mailto:{emailAdress}?subject={subject}&body={body}";
			Application.OpenURL(mail);
		}

		private static string EscapeURL(string url)
		{
			return WWW.EscapeURL(url).Replace("+", "%20");
		}
	}
}
