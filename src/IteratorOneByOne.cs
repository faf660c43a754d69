using System.Collections.Generic;

// Runs the listeners in ascending priority; each one moves the chain on with CallNext.
public class IteratorOneByOne
{
	List<IOneByOne> listeners;
	int next;

	public IteratorOneByOne(List<IOneByOne> listeners)
	{
		this.listeners = new List<IOneByOne>(listeners);
		this.listeners.Sort((a, b) => a.priority.CompareTo(b.priority));
	}

	public void CallNext()
	{
		if (next < listeners.Count)
			listeners[next++].Execute(this);
	}
}
