/*
 * Supplies the user id that analytics attaches to events.
 */
namespace CalsaLio.Analytics
{
	public interface IAnalyticsUserID
	{
		string UserId { get; }
	}
}
