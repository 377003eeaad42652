/*
 * Draws one message on a canvas as a screen updater. A constructor or Set fixes the text, font and
 * width, Set(x, y) fixes the position, and each Update call writes the message there again.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Heroes2.Tools;
using Heroes2.Engine;

namespace Heroes2
{
    public class TextBox : IScreenUpdater
    {
        private string _msg;
        FontSize _font = FontSize.SMALL;
        float _width = 100;
        /// <summary>
        /// Only this rect's position is used for drawing: the width passed to canvas.Write comes
        /// from _width, while w() and h() report this rect's size.
        /// </summary>
        Rect rect = new Rect(0, 0, 100, 50);

        List<string> messages = new List<string>();

        TextAlign align = TextAlign.ALIGN_CENTER;

        public TextBox()
        {
        }

        public TextBox(string msg, FontSize font, int width)
        {
            _msg = msg;
            _font = font;
            _width = width;
        }

        public TextBox(string s, int i, Rect rect)
        {

        }

        /// <summary>
        /// Moves the text without changing _width or the rect's size.
        /// </summary>
        public void Set(float x, float y)
        {
            rect.x = x;
            rect.y = y;
        }
        
        public void Set(string msg, FontSize font, int width)
        {
            _msg = msg;
            _font = font;
            _width = width;
        }

        public Rect GetRect()
        {
            return rect;
        }

        /// <summary>
        /// Each coordinate is cast to int, which drops any fractional part.
        /// </summary>
        public int x()
        {
            return (int)rect.x;
        }

        public int y()
        {
            return (int)rect.y;
        }

        public int w()
        {
            return (int)rect.width;
        }

        public int h()
        {
            return (int)rect.height;
        }

        public void Start(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void Update(MonoBehaviour behavior, Canvas canvas)
        {
            canvas.Write(_msg, rect.x, rect.y, _width, _font);
        }

        public void Remove(MonoBehaviour behavior, Canvas canvas)
        {
        }
    }
}
