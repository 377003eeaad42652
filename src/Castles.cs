using System.Collections.Generic;
using UnityEngine;

namespace Heroes2
{
    // A list of Castles
    public class VecCastles : List<Castle>
    {
        // Get the castle whose center has a vector2
        public Castle Get(Vector2 vector2)
        {
            // Scans in list order and returns the first castle whose center matches with Vector2
            // ==, or null when nothing matches or the list is empty.
            foreach (var item in this)
            {
                if (item.GetCenter() == vector2)
                { return item; }
            }
            return null;
        }

        // Get the first castle in the list
        public Castle GetFirstCastle()
        {
            // Throws on an empty list, so callers need at least one castle.
            return this[0];
        }

        // Change colors of a castle
        public void ChangeColors(Color color1, Color color2)
        {
            // Every castle with color1 is recolored; the loop runs over a copy, since recoloring
            // moves a castle between the kingdoms' lists.
            foreach (var item in ToArray())
            {
                if (item.GetColor() == color1)
                {
                    item.ChangeColor(color2);
                }
            }
        }
    }

    // Collection of all castles
    public class AllCastles : VecCastles
    {

        public void Init()
        {
            this.Clear();
        }

        public void clear() { this.Clear(); }

        public void Scoute(Color color)
        {
            foreach (var item in this)
            {
                Color cl = item.GetColor();
                // Color is tested as a bit set, so a value combining several colors scouts the
                // castles of each.
                if ((color & cl) != 0)
                {
                    item.Scoute();
                }
            }
        }
    }

};
