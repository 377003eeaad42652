using System;
using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// A castle or town on the map.
    /// </summary>
    public class Castle : MapPosition
    {
        Color color;
        Race race;
        Building_t building;

        /// <summary>
        /// A castle starts with BUILD_CASTLE, a town with BUILD_TENT.
        /// </summary>
        public Castle(Vector2 pt, Color color, Race race, bool castle) : base(pt)
        {
            this.color = color;
            this.race = race;
            building = castle ? Building_t.BUILD_CASTLE : Building_t.BUILD_TENT;
        }

        public Color GetColor() { return color; }

        public Race GetRace() { return race; }

        public bool isCastle() { return isBuild(Building_t.BUILD_CASTLE); }

        public bool isBuild(Building_t building) { return (this.building & building) != 0; }

        public Army GetArmy() { throw new NotImplementedException(); }
        public void ChangeColor(Color color) { throw new NotImplementedException(); }
        public void Scoute() { throw new NotImplementedException(); }
        public void ActionNewDay() { throw new NotImplementedException(); }
        public void ActionNewWeek() { throw new NotImplementedException(); }
        public void ActionNewMonth() { throw new NotImplementedException(); }
        public void RedrawCastleIcon(MonoBehaviour behavior, Vector2 pt) { throw new NotImplementedException(); }
        public static IncType GetICNBuilding(Building_t building, Race race) { throw new NotImplementedException(); }
        public static int GetGrownWeekOf(Monster mons) { throw new NotImplementedException(); }
        public static int GetGrownMonthOf() { throw new NotImplementedException(); }
    }
}
