/*
 * An empty button view that only gives the quit button its own type for mediator binding.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content
{
    public class QuitButton : HButton { }
}
