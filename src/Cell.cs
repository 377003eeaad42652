/*
 * Holds per-cell pathfinding state and Direction helpers. Directions are combined as bit flags
 * into rows, columns, corners and rings, and Get asks the world map which single direction leads
 * from one map index to another.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Heroes2.Maps;

namespace Heroes2
{
    /// <summary>
    /// path cell: for pathfinding
    /// </summary>
    public class cell_t
    {
        public Direction passbl;
        /// <summary>
        /// All costs start at int.MaxValue, so any real cost a search finds is smaller.
        /// </summary>
        public int cost_g = int.MaxValue; // path cost, cost
        public int cost_t = int.MaxValue; // heuristic, estimate
        public int cost_d = int.MaxValue; // total cost
        public bool open = true; // open, close list
        public Direction direct = Direction.CENTER; // direction
        /// <summary>
        /// -1 marks a cell that has no predecessor index yet.
        /// </summary>
        public int parent = -1;   // from index

        public cell_t()
        {

        }
    }

    public static class DirectionConst
    {
        public const Direction DIRECTION_TOP_ROW = Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT;
        public const Direction DIRECTION_BOTTOM_ROW = Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT;
        public const Direction DIRECTION_CENTER_ROW = Direction.RIGHT | Direction.LEFT | Direction.CENTER;
        public const Direction DIRECTION_LEFT_COL = Direction.TOP_LEFT | Direction.BOTTOM_LEFT | Direction.LEFT;
        public const Direction DIRECTION_CENTER_COL = Direction.TOP | Direction.BOTTOM | Direction.CENTER;
        public const Direction DIRECTION_RIGHT_COL = Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT;
        /// <summary>
        /// Unlike DIRECTION_AROUND below, this set includes CENTER.
        /// </summary>
        public const Direction DIRECTION_ALL = Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER;
        public const Direction DIRECTION_AROUND = Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT;
        public const Direction DIRECTION_TOP_RIGHT_CORNER = Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT;
        public const Direction DIRECTION_TOP_LEFT_CORNER = Direction.TOP_LEFT | Direction.TOP | Direction.LEFT;
        public const Direction DIRECTION_BOTTOM_RIGHT_CORNER = Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM;
        public const Direction DIRECTION_BOTTOM_LEFT_CORNER = Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT;

        /// <summary>
        /// Builds a new array of the nine single directions on each call, in name order, which is
        /// the order Get tries them.
        /// </summary>
        public static Direction[] All()
        {
            return new Direction[]{ Direction.BOTTOM, Direction.BOTTOM_LEFT, Direction.BOTTOM_RIGHT, Direction.CENTER, Direction.LEFT, Direction.RIGHT, Direction.TOP, Direction.TOP_LEFT, Direction.TOP_RIGHT };
        }

        /// <summary>
        /// Returns the first direction whose valid neighbour index from `from` equals `to`; e.g. if
        /// moving LEFT from `from` lands on `to`, LEFT is returned. It falls back to CENTER when
        /// the two indices are equal and to UNKNOWN otherwise. Game.WorldInstance.Map must be
        /// loaded.
        /// </summary>
        public static Direction Get(int from, int to)
        {
            Direction[] directs = All();

            Map _map = Game.WorldInstance.Map;

            foreach (Direction val in directs)
            {
                if (_map.isValidDirection(from, val) && to == _map.GetDirectionIndex(from, val))
                    return val;
            }

            return (to == from) ? Direction.CENTER : Direction.UNKNOWN;
        }
    }
}
