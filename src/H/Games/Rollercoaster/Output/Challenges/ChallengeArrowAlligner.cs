/*
 * Vertical item aligner specialised for challenge buttons, with no behaviour of its own.
 */
using CalsaLio.Challenges.Implementation.View;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.Challenges
{
    public class ChallengeArrowAlligner : VerticalItemAligner<ChallengesButton>
    {
    }
}
