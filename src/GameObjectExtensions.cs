/*
 * Parents game objects to a canvas's RectTransform and places them. The overloads chain from
 * size-and-position down to plain parenting, so every path ends in SetParent. The sized variants
 * then resize the first RectTransform found on the object or its children.
 */
using UnityEngine;

namespace Heroes2
{
    public static class GameObjectExtensions
    {
        public static void SetOnUI(this Canvas canvas, GameObject go, float width, float height, float x, float y)
        {
            go.SetOnUI(canvas, x, y);

            var size = go.GetComponentInChildren<RectTransform>();
            size.SetSize(new Vector2(width, height));
        }

        public static void SetOnUI(this GameObject go, Canvas canvas, float width, float height, float x, float y)
        {
            SetOnUI(canvas, go, width, height, x, y);
        }

        public static void SetOnUI(this GameObject go, Canvas canvas, float x, float y)
        {
            go.SetOnUI(canvas);
            // The position is set in world space after parenting.
            go.transform.position = new Vector3(x, y, 0);
        }

        public static void SetOnUI(this GameObject go, Canvas canvas)
        {
            var parent = canvas.GetComponent<RectTransform>();
            go.transform.SetParent(parent);
        }
    }
}
