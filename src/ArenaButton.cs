public class ArenaButton : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Polled every frame, so the button's children hide as soon as no event is active; this object
    /// stays active, so Update runs on and shows them again when an event becomes active.
    /// </summary>
    void Update()
    {
        bool hasEvent = Arena.HasActiveEvent();
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(hasEvent);
    }
}
