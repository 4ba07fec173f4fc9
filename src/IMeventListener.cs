using UnityEngine;



// An interface for event listeners
public interface IMeventListener<T> where T : MeventBase
{
    /// <summary>
    /// Called with the event instance; T limits a listener to one MeventBase subtype.
    /// </summary>
    void OnMevent(T mevent);
}
