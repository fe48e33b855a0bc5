/*
 * Bit flags choosing which analytics services an event goes to; Everything sets every bit, so it
 * includes all of them.
 */
using System;

namespace CalsaLio.API
{
	[Flags]
	public enum AnalyticsServiceType
	{
		Everything = -1,
		HBI = 1 << 0,
		AppsFlyer = 1 << 1,
		Firebase = 1 << 2,
	}
}
