/*
 * Shows its stored text in a dialog with an empty title when the action runs.
 */
using UnityEngine;

namespace Heroes2 {
    public class ActionMessage : ActionSimple
    {
        private string message;

        public ActionMessage(string m)
        {
            message = m;
        }

        public override bool Action(int index, Heroes hero)
        {
            // Null or empty text opens no dialog and returns false.
            if (string.IsNullOrEmpty(message))
                return false;

            new Dialog().Message(string.Empty, message);
            return true;
        }
    }
}
