using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heroes2.Maps
{
    /// <summary>
    /// One move of a route: the tile it arrives on, its direction and the move points it costs.
    /// </summary>
    public class Step
    {
        int index;
        Direction direction;
        int penalty;

        public Step(int index, Direction direction, int penalty)
        {
            this.index = index;
            this.direction = direction;
            this.penalty = penalty;
        }

        public Direction GetDirection() { return direction; }
        public int GetIndex() { return index; }
        public int GetPenalty() { return penalty; }
    }

    /// <summary>
    /// A hero's route: the steps from its tile to the destination.
    /// </summary>
    public class Path : List<Step>
    {
        // Clockwise from the top; the order of the arrow frames.
        static readonly Direction[] directions = { Direction.TOP, Direction.TOP_RIGHT, Direction.RIGHT, Direction.BOTTOM_RIGHT,
                                                   Direction.BOTTOM, Direction.BOTTOM_LEFT, Direction.LEFT, Direction.TOP_LEFT };

        Heroes hero;
        int dst = -1;
        bool hide;

        public Path(Heroes hero)
        {
            this.hero = hero;
        }

        public static int DirectionOrder(Direction direct)
        {
            return Array.IndexOf(directions, direct);
        }

        public static Direction Reflect(Direction direct)
        {
            int order = DirectionOrder(direct);
            return order < 0 ? direct : directions[(order + 4) % 8];
        }

        /// <summary>
        /// Finds the cheapest route to dst_index (A* over cell_t). The route may not cross an
        /// action object, and stops in front of one the hero must stand before. No route leaves
        /// the path empty.
        /// </summary>
        public void Calculate(int dst_index)
        {
            Clear();
            dst = dst_index;
            World world = Game.WorldInstance;
            Map map = world.Map;
            int from = hero.GetIndex();

            if (from < 0 || from == dst || !map.isValidAbsIndex(dst))
                return;

            SkillLevel level = hero.GetLevelSkill(SecondarySkills.PATHFINDING);
            Tiles target = world.GetTiles(dst);
            bool stay_front = Map.isNeedStayFront(target.GetObject());
            Dictionary<int, cell_t> cells = new Dictionary<int, cell_t>();
            List<int> open = new List<int>();

            cell_t start = new cell_t();
            start.cost_g = 0;
            cells[from] = start;
            open.Add(from);

            while (open.Count > 0)
            {
                int cur = open[0];
                foreach (int i in open)
                    if (cells[i].cost_d < cells[cur].cost_d) cur = i;

                open.Remove(cur);
                cell_t cell = cells[cur];
                cell.open = false;

                if (cur == dst)
                {
                    for (int i = cur; i != from; i = cells[i].parent)
                    {
                        int parent = cells[i].parent;
                        Insert(0, new Step(i, cells[i].direct, cells[i].cost_g - cells[parent].cost_g));
                    }

                    // The hero acts on this object from the tile in front of it; one already
                    // there keeps a step on its own tile, turned to the object.
                    if (stay_front && Count == 1)
                        this[0] = new Step(from, this[0].GetDirection(), 0);
                    else if (stay_front)
                        RemoveAt(Count - 1);
                    return;
                }

                Tiles tile = world.GetTiles(cur);

                foreach (Direction direct in directions)
                {
                    if (!map.isValidDirection(cur, direct) || (tile.GetPassable() & direct) == 0)
                        continue;

                    int next = map.GetDirectionIndex(cur, direct);
                    Tiles tile2 = world.GetTiles(next);

                    if (next == dst)
                    {
                        if (!tile2.isPassable(stay_front ? null : hero, Reflect(direct), false))
                            continue;
                    }
                    else if (!tile2.isPassable(hero, Reflect(direct), false) ||
                             map.isActionObject(tile2.GetObject(), tile2.isWater()) || Map.isNeedStayFront(tile2.GetObject()))
                        continue;

                    int cost = cell.cost_g + Ground.GetPenalty(cur, direct, level);
                    cell_t cell2;

                    if (!cells.TryGetValue(next, out cell2))
                    {
                        cell2 = new cell_t();
                        cells[next] = cell2;
                        open.Add(next);
                    }
                    else if (!cell2.open || cost >= cell2.cost_g)
                        continue;

                    // The estimate: every remaining move at the road cost.
                    Vector2 p1 = map.GetPoint(next), p2 = map.GetPoint(dst);
                    cell2.cost_t = 59 * (int)Math.Max(Math.Abs(p1.x - p2.x), Math.Abs(p1.y - p2.y));
                    cell2.cost_g = cost;
                    cell2.cost_d = cost + cell2.cost_t;
                    cell2.direct = direct;
                    cell2.parent = cur;
                }
            }
        }

        /// <summary>
        /// The number of steps that today's move points cover.
        /// </summary>
        public int GetAllowStep()
        {
            int points = hero.GetMovePoints();
            int count = 0;

            foreach (Step st in this)
            {
                points -= st.GetPenalty();
                if (points < 0)
                    break;
                count++;
            }

            return count;
        }

        /// <summary>
        /// The tile where the route ends, -1 without a route.
        /// </summary>
        public int GetDestinationIndex()
        {
            return Count > 0 ? this[Count - 1].GetIndex() : -1;
        }

        /// <summary>
        /// The tile asked for, which differs from the destination in front of an object.
        /// </summary>
        public int GetDestinedIndex()
        {
            return dst;
        }

        /// <summary>
        /// Arrow frames from 1: eight per incoming direction, by the outgoing one, then the same
        /// 64 again for the cheaper steps of roads. Frame 0 marks the route's end.
        /// </summary>
        public int GetIndexSprite(Direction from, Direction to, int penalty)
        {
            return 1 + (penalty < 100 ? 64 : 0) + 8 * DirectionOrder(from) + DirectionOrder(to);
        }

        public void Show(bool flag)
        {
            hide = !flag;
        }

        public bool isShow()
        {
            return !hide && isValid();
        }

        public bool isValid()
        {
            return Count > 0;
        }
    }
}
