/*
 * Button view type with no members, bound to thumbs-down mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
	public class DownVoteButton : HButton
	{
	}
}
