/*
 * Yes/no dialog: after the base class instantiates the prefab, the images named Yes and No get
 * system icons 5 and 7, the first two buttons are bound to the yes and no callbacks, and a
 * non-empty message is written into the second Text element.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public class DialogMessagePrefabYesNo : DialogPrefab
    {
        string _header;
        string _message;
        readonly Action<DialogMessagePrefabYesNo> _yes;
        readonly Action<DialogMessagePrefabYesNo> _no;

        public DialogMessagePrefabYesNo(string message, Action<DialogMessagePrefabYesNo> yes, Action<DialogMessagePrefabYesNo> no)
        {
            _message = message;
            _yes = yes;
            _no = no;
        }

        protected override string PreFabName { get { return "Prefabs/Dialog/message_yesorno"; } }

        public override void Update(MonoBehaviour behavior, Canvas canvas)
        {
            base.Update(behavior, canvas);

            var buttons = go.GetComponentsInChildren<Button>();
            var images = go.GetComponentsInChildren<Image>();

            Engine.Sprites.SetImage(images, "Yes", IcnType.SYSTEM, 5);
            Engine.Sprites.SetImage(images, "No", IcnType.SYSTEM, 7);

            // The first button found in hierarchy order is taken as Yes and the second as No.
            GUI.HButton.Create(buttons[0], () => this._yes(this));
            GUI.HButton.Create(buttons[1], () => this._no(this));

            // A null or empty message leaves the prefab's own text untouched;
            // SelectGoldOrExpDialog passes string.Empty to rely on this.
            if (!string.IsNullOrEmpty(_message))
            {
                var messageElements = go.GetComponentsInChildren<Text>();
                messageElements[1].text = _message;
            }
        }
    }
}
