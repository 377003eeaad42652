/*
 * Builds a message dialog from the message_0 prefab: the base Update instantiates and skins the
 * frame, then the single button is wired to the stored callback and the header and message texts
 * are filled in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public class DialogMessagePrefab : DialogPrefab
    {
        string _header;
        string _message;
        Action<DialogMessagePrefab> _action;

        public DialogMessagePrefab(string header, string message, Action<DialogMessagePrefab> action)
        {
            _header = header;
            _message = message;
            _action = action;
        }

        protected override string PreFabName { get { return "Prefabs/Dialog/message_0"; } }

        public override void Update(MonoBehaviour behavior, Canvas canvas)
        {
            base.Update(behavior, canvas);

            var button = go.GetComponentInChildren<Button>();
            GUI.HButton.Create(button, () => this._action(this));

            var messageElements = go.GetComponentsInChildren<Text>();

            // Assumes the prefab holds at least two Text children in hierarchy order, the header
            // first and the message second.
            messageElements[0].text = _header;
            messageElements[1].text = _message;
        }
    }
}
