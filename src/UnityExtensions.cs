/*
 * Adds small helpers to Unity types: one filters an array of components by their object's name,
 * and two set a RectTransform's full size or just its width.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Heroes2
{
    public static class UnityExtensions
    {
        /// <summary>
        /// The items whose object has that name, in their order.
        /// </summary>
        public static List<T> Find<T>(this T[] items, string name) where T : Component
        {
            List<T> result = new List<T>();
            foreach (T item in items)
            {
                // This is an exact, case-sensitive match; with no match the result is an empty
                // list.
                if (item.name == name)
                    result.Add(item);
            }
            return result;
        }

        public static void SetSize(this RectTransform rt, Vector2 size)
        {
            rt.sizeDelta = size;
        }

        public static void SetWidth(this RectTransform rt, float width)
        {
            // Only the width changes; the height is kept.
            rt.sizeDelta = new Vector2(width, rt.sizeDelta.y);
        }
    }
}
