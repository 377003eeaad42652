/*
 * A map object whose position is handled by the MapPosition base, with a public uid and an integer
 * type that also have accessor methods.
 */
using Heroes2;
using UnityEngine;

namespace Heroes2
{
    public class MapObjectSimple: MapPosition
    {
        public int uid;

        public int type;

        public MapObjectSimple(Vector2 pt): base(pt)
        {
        }

        public int getType()
        {
            return this.type;
        }

        public int GetUID()
        {
            return this.uid;
        }

        public void SetUID(int v)
        {
            this.uid = v;
        }
    }
}
