/*
 * Writes a text label onto a canvas: it creates a GameObject named after the text with a UI Text
 * component, picks the font resource, size and color by FontSize, sets the width, and parents the
 * label to the canvas at (x, y) with height 38.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public static class TextExtensions
    {
        public static void Write(this Canvas canvas, string text, float x, float y, float width, FontSize font)
        {
            var go = new GameObject(text);
            var textComponent = go.AddComponent<Text>();
            textComponent.text = text;
            textComponent.name = text;

            switch (font)
            {
                case FontSize.BIG:
                    textComponent.font = Resources.Load<Font>("bigfonts");
                    textComponent.fontSize = 16;
                    break;
                case FontSize.YELLOW_BIG:
                    textComponent.font = Resources.Load<Font>("bigfonts");
                    textComponent.color = new UnityEngine.Color(255, 255, 0);
                    textComponent.fontSize = 16;
                    break;
                case FontSize.SMALL:
                    textComponent.font = Resources.Load<Font>("smallfonts");
                    textComponent.fontSize = 14;
                    break;
                // YELLOW_SMALL sets no font size, so the Text default size remains; a FontSize
                // value without a case keeps the default font and color.
                case FontSize.YELLOW_SMALL:
                    textComponent.font = Resources.Load<Font>("smallfonts");
                    textComponent.color = new UnityEngine.Color(255, 255, 0);
                    break;
            }

            textComponent.rectTransform.SetWidth(width);

            canvas.SetOnUI(go, width, 38, x, y);
        }
    }
}
