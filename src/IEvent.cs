/// <summary>
/// Declares two methods, one to add and one to remove event listeners.
/// </summary>
public interface IEvent
{
    void AddEventListener();

    void RemoveEventListener();
}
