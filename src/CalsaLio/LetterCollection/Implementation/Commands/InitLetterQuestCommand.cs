using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    /// <summary>
    /// The rewards first: the quest picks a new word's reward from them.
    /// </summary>
    public class InitLetterQuestCommand : HCommand
    {
        [Inject] private ILettersBonusModel lettersBonusModel;
        [Inject] private ILetterQuestModel letterQuestModel;

        public override void Execute()
        {
            lettersBonusModel.Init();
            letterQuestModel.Init();
        }
    }
}
