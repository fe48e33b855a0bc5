using strange.extensions.command.impl;

namespace CalsaLio.Strange
{
	/// <summary>
	/// Base of the project's commands: made and injected (signal payloads by type) for each dispatch of
	/// the signal it is bound to; Retain holds back the rest of a sequence until Release.
	/// </summary>
	public abstract class HCommand : Command
	{
	}
}
