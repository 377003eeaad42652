/*
 * Find returns the GameObject of the first transform in the array whose name matches exactly, or
 * null when none does.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public static class ImageExtensions
    {
        public static GameObject Find(this RectTransform[]objects, string name)
        {
            GameObject result = null;

            foreach (RectTransform rt in objects)
            {
                if (rt.name == name)
                {
                    result = rt.gameObject;
                    break;
                }
            }

            return result;
        }
    }
}
