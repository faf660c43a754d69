using UnityEngine;

public abstract class SubUIInteract : MonoBehaviour
{
	[SerializeField]
	private GameObject itemTemplate;

	public abstract void Init();

	public abstract void Pruge();

	void Awake()
	{
		Init();
	}

	void OnDestroy()
	{
		Pruge();
	}

	public T CreateSubUI<T>() where T : Component
	{
		GameObject item = CommonFunctions.CreateGO(itemTemplate);
		CommonFunctions.ResetTransform(item.transform, transform);
		item.SetActive(true);
		return item.GetComponent<T>();
	}
}
