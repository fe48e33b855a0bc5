/*
 * An empty button view that exists so the resume button can be bound to its own mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content
{
    public class ResumeButton : HButton { }
}
