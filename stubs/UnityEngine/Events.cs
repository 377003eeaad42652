// Stands in for the Unity engine: only the members the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        // Listeners added during the call wait for the next Invoke.
        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray()) a();
        }

        // Same event type with its own copy of the listener list (used by Instantiate).
        internal UnityEvent Clone()
        {
            UnityEvent e = (UnityEvent)MemberwiseClone();
            e.listeners = new List<UnityAction>(listeners);
            return e;
        }
    }
}
