using CalsaLio.Strange;

namespace CalsaLio.Core
{
	/// <summary>
	/// Context view of the Core scene; it makes the root CoreContext.
	/// </summary>
	public class CoreContextView : HContextView<CoreContext>
	{
	}
}
