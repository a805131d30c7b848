// Stand-in for the analytics service: events are written to standard output, nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;

public class AnalyticsManager : PersistentLocalSingleton<AnalyticsManager> {
	public void levelEvent(string eventName, int value = 0) {
		Console.WriteLine("Analytics " + eventName + " level " + (DataManager.Instance.currentLevelNormal + 1) + " value " + value);
	}

	public void SendEventHit(string eventName, Dictionary<string, object> values) {
		Console.WriteLine("Analytics " + eventName + " " + string.Join(" ", values.Select(pair => pair.Key + "=" + pair.Value)));
	}
}
