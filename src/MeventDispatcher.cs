using System;
using System.Collections.Generic;

/// <summary>
/// Each closed event type T gets its own lazily created dispatcher and listener list.
/// </summary>
public class MeventDispatcher<T> where T : MeventBase
{
    private static MeventDispatcher<T> instance = null;
    public static MeventDispatcher<T> Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MeventDispatcher<T>();
            }
            return instance;
        }
    }

    private List<IMeventListener<T>> listeners = new List<IMeventListener<T>>();
    private List<T> delayedMevents = new List<T>();

    private bool currentlyDispatching = false;
    // Add listener
    public void AddListener(IMeventListener<T> listener)
    {
        // Duplicate adds are ignored, so each listener receives an event once.
        if (!listeners.Contains(listener))
        {
            listeners.Add(listener);
        }
    }

    // Remove listener
    public void RemoveListener(IMeventListener<T> listener)
    {
        if (listeners.Contains(listener))
        {
            listeners.Remove(listener);
        }
    }

    // Dispatch mevent
    public void DispatchMevent(T mevent, bool delay = false)
    {
        // The delay flag only queues events raised from inside a listener. Otherwise, even with
        // delay set, the event is sent at once.
        if (delay && currentlyDispatching)
        {
            delayedMevents.Add(mevent);
        }
        else
        {
            bool wasDispatching = currentlyDispatching;
            currentlyDispatching = true;
            // Count is re-read on every pass, so listeners added during dispatch receive the
            // current event. When a listener removes itself or an earlier one, the later ones shift
            // down a slot and the index steps back one, so none is skipped.
            for (int i = 0 ; i < listeners.Count ; i++)
            {
                mevent.DispatchIndex = i;
                IMeventListener<T> listener = listeners[i];
                listener.OnMevent(mevent);
                if (i >= listeners.Count || listeners[i] != listener) i--;
            }
            // A dispatch inside another leaves the queue to the outer one.
            currentlyDispatching = wasDispatching;
            if (!wasDispatching && delayedMevents.Count > 0)
            {
                // Queued events are taken from the end, so several delayed events go out last-in
                // first-out.
                mevent = delayedMevents[delayedMevents.Count - 1];
                delayedMevents.RemoveAt(delayedMevents.Count - 1);
                DispatchMevent(mevent);
            }
        }
        
    }
}
