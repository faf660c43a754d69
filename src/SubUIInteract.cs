/*
 * Base for UI parts that build child entries from a template: Init runs at Awake and Purge at
 * destroy.
 */
using UnityEngine;

public abstract class SubUIInteract : MonoBehaviour
{
	[SerializeField]
	private GameObject itemTemplate;

	public abstract void Init();

	public abstract void Purge();

	void Awake()
	{
		Init();
	}

	void OnDestroy()
	{
		Purge();
	}

	public T CreateSubUI<T>() where T : Component
	{
		GameObject item = CommonFunctions.CreateGO(itemTemplate);
		// The clone goes under this object, is activated, and yields null when it has no component
		// T.
		CommonFunctions.ResetTransform(item.transform, transform);
		item.SetActive(true);
		return item.GetComponent<T>();
	}
}
