using System;
using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// A castle or town on the map.
    /// </summary>
    public class Castle : MapPosition
    {
        public Castle(Vector2 pt) : base(pt) { }

        public Color GetColor() { throw new NotImplementedException(); }
        public Race GetRace() { throw new NotImplementedException(); }
        public bool isCastle() { throw new NotImplementedException(); }
        public bool isBuild(Building_t building) { throw new NotImplementedException(); }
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
