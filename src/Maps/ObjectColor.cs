/*
 * Pairs an object type with an owning color and gives the pair value equality, so captured-object
 * tables can match entries by type and owner.
 */
using System;

namespace Heroes2.Maps
{
    public class ObjectColor
    {
        public Objects      first;
        public Color        second;

        public ObjectColor()
            : this(Objects.OBJ_ZERO, Color.NONE)
        { }

        public ObjectColor(Objects obj, Color c)
        {
            first = obj;
            second = c;
        }

        public override bool Equals(object obj)
        {
            if (obj is ObjectColor)
            {
                ObjectColor objcol = (obj as ObjectColor);
                // Both fields must match exactly. An argument that is not an ObjectColor falls
                // back to base equality.
                return objcol.first == first && objcol.second == second;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Shift binds tighter than XOR, so the color lands in the upper 16 bits and the object
            // type in the lower bits.
            return (int)first ^ (int)second << 16;
        }

        public bool isColor(Color color)
        {
            // True when color shares any bit with the owner, so a mask of several colors matches.
            return 0 != (color & second);
        }
    } // ObjectColor
}
