/*
 * Binds IPaidItemsModel to a single PaidItemsModel instance, shared across contexts.
 */
namespace CalsaLio.Economy.PaidItems.ContextBinding
{
    using API;
    using Implementation;
    using Strange;

    public class BindPaidItemsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IPaidItemsModel>().To<PaidItemsModel>().ToSingleton().CrossContext();
        }
    }
}
