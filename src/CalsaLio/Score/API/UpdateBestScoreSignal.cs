/*
 * Signal type with no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score.API
{
	public class UpdateBestScoreSignal : HSignal
	{
	}
}
