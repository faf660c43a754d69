/*
 * Named events, each with one multicast handler chain. Registering adds to the chain and removing
 * takes off the last matching handler. Dispatching an unknown or emptied name does nothing.
 */
using System;
using System.Collections.Generic;

public static class GlobalDispatcher
{
	static Dictionary<string, Action<Events.IEvent>> handlers = new Dictionary<string, Action<Events.IEvent>>();

	public static void registEvent(string name, Action<Events.IEvent> handler)
	{
		handlers.TryGetValue(name, out var current);
		// Registering the same handler twice makes it run twice per dispatch.
		handlers[name] = current + handler;
	}

	public static void removeEvent(string name, Action<Events.IEvent> handler)
	{
		if (handlers.TryGetValue(name, out var current))
			handlers[name] = current - handler;
	}

	public static void dispatchEvent(string name, Events.IEvent e)
	{
		if (handlers.TryGetValue(name, out var current) && current != null)
			current(e);
	}
}
