public class ArenaButton : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Polled every frame, so the button hides as soon as no event is active; once deactivated this
    /// Update no longer runs.
    /// </summary>
    void Update()
    {
        bool hasEvent = Arena.HasActiveEvent();
        gameObject.SetActive(hasEvent);
    }
}
