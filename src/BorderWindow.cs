/*
 * Holds a window's screen rectangle: the four-argument SetPosition replaces it whole, while the
 * two-argument one moves only its corner and keeps its size.
 */
using UnityEngine;

namespace Heroes2
{
    public partial class BorderWindow
    {
        public BorderWindow(Rect a)
        {
            area = a;
        }

        public void SetPosition(int px, int py, int pw, int ph)
        {
            area = new Rect(px, py, pw, ph);
            SetPosition(px, py);
        }

        public void SetPosition(int px, int py)
        {
            area.x = px;
            area.y = py;
        }

        Rect area;
    }
}
