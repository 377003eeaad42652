/*
 * Holds the map's Tiles in a list, and the capacity constructor sets aside storage so the list
 * does not grow while it is filled.
 */
using System.Collections.Generic;
using Heroes2;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2.Maps
{
    public class MapsTiles : List<Tiles>
    {
        public MapsTiles(): base()
        {
        }

        public MapsTiles(int capacity): base(capacity)
        {
        }

        public void Draw(MonoBehaviour behavior)
        {
        }
    }
}
