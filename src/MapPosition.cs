/*
 * Stores a world-map point and converts it to and from a tile index on the current world map,
 * using (-1, -1) as the marker for no position.
 */
using UnityEngine;

namespace Heroes2 {
    public class MapPosition : Control {
        public MapPosition(Vector2 pt) { center = pt; }
        public Vector2 GetCenter() { return center; }
        public virtual int GetIndex() {
            // Only a center with both coordinates negative gives -1 directly; any other point goes
            // to the map lookup.
            return (center.x < 0 && center.y < 0) ? -1 : map.GetIndexFromAbsPoint(center);
        }
        public void SetCenter(Vector2 point) { center = point; }
        public void SetIndex(int index) {
            center = map.isValidAbsIndex(index) ? map.GetPoint(index) : new Vector2(-1, -1);
        }
        public bool isPosition(Vector2 pt) { return center == pt; }

        private Vector2 center;
        private Heroes2.Maps.Map map { get { return Game.WorldInstance.Map; } }
    }
}
