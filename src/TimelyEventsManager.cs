/*
 * Schedule data for bonus events: one EventInfo per BonusEvents value, None included.
 */
using System;

public static class TimelyEventsManager {
	public enum BonusEvents { None, FreeGift }

	public class EventInfo {
		public DateTime nextTime;
		public float refreshDelayInSeconds;
	}

	public static EventInfo[] BonusEventInfo = { new EventInfo(), new EventInfo() };
}
