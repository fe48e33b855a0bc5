using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{
	/// <summary>
	/// A command that adds bindings to the context it runs in, mediation ones too.
	/// </summary>
	public abstract class HBindCommand : HCommand
	{
		[Inject] public MediationBinder mediationBinder { get; set; }
	}
}
