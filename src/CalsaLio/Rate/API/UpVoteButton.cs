/*
 * Button view type with no members, bound to thumbs-up mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
	public class UpVoteButton : HButton
	{
	}
}
