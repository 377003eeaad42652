/*
 * Lays out a dialog's buttons along the bottom edge of a rectangle, chosen by the dialog type, and
 * wires each button to a callback that receives the parent dialog and this group. Start builds
 * nothing; each Update call creates the buttons again through HButton. Two-button types put the
 * first button at the left corner and the second at the right, while single-button types centre
 * theirs.
 */
using System;
using UnityEngine;
using Heroes2.Tools;
using Heroes2.GUI;
using UnityEngine.UI;
using Heroes2.Engine;

namespace Heroes2
{
    public class ButtonGroups : IScreenUpdater
    {
        private Rect _pos;
        private DialogType type;
        /// <summary>
        /// Callbacks by position: index 0 is for the left or sole button and index 1 for the right
        /// one, so two-button types need at least two entries.
        /// </summary>
        private Action<Dialog, ButtonGroups>[] _actions;
        private Dialog _parent;

        public ButtonGroups(Rect pos, DialogType btns, Dialog parent, params Action<Dialog, ButtonGroups>[] actions)
        {
            _pos = pos;
            type = btns;
            _actions = actions;
            _parent = parent;
        }

        public void Start(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void Remove(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void Update(MonoBehaviour behavior, Canvas canvas)
        {
            IcnType icn = IcnType.SYSTEM;
            float x = 0f;
            float y = 0f;

            switch (type)
            {
                case DialogType.OKCANCEL:
                    x = _pos.x;
                    // Buttons sit on the bottom edge: y is the rectangle's bottom minus the icon
                    // height, so y 50, height 200 and a 40-high icon give 210.
                    y = _pos.y + _pos.height - Agg.GetICN(icn, 5).Texture.height;
                    HButton.Create(icn, 5, x, y, 10, () => { _actions[0].Invoke(_parent, this); },
                        canvas);

                    Texture2DWithHeader cancel = Agg.GetICN(icn, 7);
                    // Right-aligned: a rectangle at x 100 that is 300 wide, with an 80-wide icon,
                    // puts the button at 320.
                    x = _pos.x + _pos.width - cancel.Texture.width;
                    y = _pos.y + _pos.height - cancel.Texture.height;
                    HButton.Create(icn, 7, x, y, 10, () => { _actions[1].Invoke(_parent, this); },
                        canvas);
                    break;

                case DialogType.YESNO:
                    x = _pos.x;
                    y = _pos.y + _pos.height - Agg.GetICN(icn, 1).Texture.height;
                    HButton.Create(icn, 1, x, y, 10, () => { _actions[0].Invoke(_parent, this); },
                        canvas);
                    Texture2DWithHeader no = Agg.GetICN(icn, 3);
                    x = _pos.x + _pos.width - no.Texture.width;
                    y = _pos.y + _pos.height - no.Texture.height;
                    HButton.Create(icn, 3, x, y, 10, () => { _actions[1].Invoke(_parent, this); },
                        canvas);
                    break;
                    
                case DialogType.OK:
                    // Centred: x 100, width 300 and an 80-wide icon give 100 + 220 / 2 = 210.
                    x = _pos.x + (_pos.width - Agg.GetICN(icn, 1).Texture.width) / 2;
                    y = _pos.y + _pos.height - Agg.GetICN(icn, 1).Texture.height;
                    HButton.Create(icn, 1, x, y, 10, () => { _actions[0].Invoke(_parent, this); },
                        canvas);
                    break;

                case DialogType.CANCEL:
                    x = _pos.x + (_pos.width - Agg.GetICN(icn, 3).Texture.width) / 2;
                    y = _pos.y + _pos.height - Agg.GetICN(icn, 3).Texture.height;
                    HButton.Create(icn, 3, x, y, 10, () => { _actions[0].Invoke(_parent, this); },
                        canvas);
                    break;

                // Other dialog types get no buttons.
                default:
                    break;
            }
        }
    }
}
