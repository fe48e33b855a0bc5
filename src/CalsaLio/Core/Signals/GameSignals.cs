using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// A run starts.
	/// </summary>
	public class GameStartSignal : HSignal
	{
	}

	/// <summary>
	/// A run is over for good (no continue taken).
	/// </summary>
	public class GameEndSignal : HSignal
	{
	}

	/// <summary>
	/// The player lost; a continue may still follow.
	/// </summary>
	public class GameLostSignal : HSignal
	{
	}

	public class GamePauseSignal : HSignal
	{
	}

	public class GameResumeSignal : HSignal
	{
	}

	/// <summary>
	/// The player continues a lost run.
	/// </summary>
	public class GameContinueSignal : HSignal
	{
	}

	public class GameRestartSignal : HSignal
	{
	}

	/// <summary>
	/// The Gameplay scene has (re)loaded.
	/// </summary>
	public class GameSceneLoadedSignal : HSignal
	{
	}

	public class NewLevelSignal : HSignal
	{
	}

	public class EndLevelSignal : HSignal
	{
	}

	/// <summary>
	/// Carries the new current level.
	/// </summary>
	public class CurrentLevelChangeSignal : HSignal<int>
	{
	}
}
