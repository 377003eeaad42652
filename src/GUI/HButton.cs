/*
 * Builds clickable UI buttons: the icon overload makes a sprite from an ICN frame and then passes
 * it to the GameObject overload, which turns it into a Heroes2Button whose clicks go through
 * ProcessClick. Every overload also adds a trigger BoxCollider to the button's object.
 */
using Heroes2.Engine;
using Heroes2.Tools;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Heroes2.GUI
{
    public class HButton
    {
        public HButton()
        {

        }

        public static Button Create(Button btn, UnityEngine.Events.UnityAction action)
        {
            BoxCollider col;
            btn.onClick.AddListener(action);

            col = btn.gameObject.AddComponent<BoxCollider>();
            col.isTrigger = true;

            return btn;
        }

        public static Button Create(GameObject obj, UnityAction action, ButtonType type = ButtonType.SingleClick)
        {
            BoxCollider col;

            Heroes2Button btn = obj.AddComponent<Heroes2Button>();
            btn.Type = type;
            btn.Action = action;

            // Clicks go through ProcessClick rather than straight to the action, so the button's
            // Type decides whether the action fires.
            btn.onClick.AddListener(() =>
            {
                btn.ProcessClick();
            });

            col = obj.AddComponent<BoxCollider>();
            col.isTrigger = true;

            return btn;
        }

        public static Button Create(IcnType type, int index, float x, float y, int sort, UnityEngine.Events.UnityAction action, Canvas canvas = null)
        {
            Texture2DWithHeader h2d = Agg.GetICN(type, index);

            // The sprite is shifted by the frame header's offsets and goes to the world view when
            // there is no canvas, otherwise to the screen view; SetOnUI then receives the
            // unshifted x and y and the header's width and height.
            GameObject obj = Sprites.CreateSprite(h2d.Texture, new Vector2(x + h2d.Header.offsetX, y + h2d.Header.offsetY), sort, (canvas==null)?TextureTarget.WorldView:TextureTarget.ScreenView, (canvas!=null));
            if (canvas != null)
            {
                GameObjectExtensions.SetOnUI(canvas, obj, h2d.Header.width, h2d.Header.height, x, y);
            }

            return Create(obj, action, ButtonType.SingleClick);
        }
    }
}
