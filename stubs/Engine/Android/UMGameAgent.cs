// Stand-in for the analytics SDK (UMeng game analytics for Android): an event is printed to the console.
using System;

namespace UMGameAnalyticsLibForAndroid;

public static class UMGameAgent
{
	public static void onEvent(string eventId, string value) { Console.WriteLine("UMeng event " + eventId + ": " + value); }
}
