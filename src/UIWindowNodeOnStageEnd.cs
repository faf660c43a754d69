using System.Collections.Generic;

public class UIWindowNodeOnStageEnd
{
	Queue<KeyValuePair<UIWindowId, Params>> nodes = new Queue<KeyValuePair<UIWindowId, Params>>();

	public void AddWindowNode(UIWindowId id, Params param)
	{
		nodes.Enqueue(new KeyValuePair<UIWindowId, Params>(id, param));
	}

	// The window shown here opens the next one when it is hidden or destroyed.
	public void ShowNextWindow()
	{
		if (nodes.Count == 0)
		{
			return;
		}
		KeyValuePair<UIWindowId, Params> node = nodes.Dequeue();
		UnityEngine.GameObject window = UIWindowMount.ChangeWindow(node.Key, node.Value);
		if (nodes.Count > 0)
		{
			window.GetComponent<UINewDlg>().onClose = ShowNextWindow;
		}
	}
}
