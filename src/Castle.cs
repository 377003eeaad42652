using UnityEngine;
using Heroes2.Engine;
using Heroes2.Tools;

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
        Army army = new Army();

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

        public Army GetArmy() { return army; }

        /// <summary>
        /// Moves the castle to the kingdom of its new colour.
        /// </summary>
        public void ChangeColor(Color color)
        {
            World world = Game.WorldInstance;
            Kingdom kingdom = world.GetKingdom(this.color);
            if (kingdom != null) kingdom.RemoveCastle(this);
            this.color = color;
            kingdom = world.GetKingdom(color);
            if (kingdom != null) kingdom.AddCastle(this);
        }

        public void Scoute()
        {
            int distance = Game.Instance.GetViewDistance(isCastle() ? Distance.VIEW_CASTLE : Distance.VIEW_TOWN);
            Game.WorldInstance.Map.ClearFog(GetIndex(), distance, color);
        }

        /// <summary>
        /// The income of a castle is counted by its kingdom, and it keeps no dwellings yet, so
        /// the days, weeks and months change nothing in it.
        /// </summary>
        public void ActionNewDay() { }
        public void ActionNewWeek() { }
        public void ActionNewMonth() { }

        /// <summary>
        /// Draws the locator icon at pt: castles 9 to 14 and towns 15 to 20, in race order.
        /// </summary>
        public void RedrawCastleIcon(MonoBehaviour behavior, Vector2 pt)
        {
            int index = race >= Race.KNGT && race <= Race.NECR ? (isCastle() ? 8 : 14) + (int)race : 1;
            Sprites.CreateSprite(Agg.GetICN(IcnType.LOCATORS, index), pt, Sprites.CASTLE_LEVEL, TextureTarget.MainScreen);
        }

        /// <summary>
        /// The sprite file of a castle or a town for a race; other buildings have none.
        /// </summary>
        public static IcnType GetICNBuilding(Building_t building, Race race)
        {
            if (race < Race.KNGT || race > Race.NECR) return IcnType.UNKNOWN;
            if (building == Building_t.BUILD_CASTLE) return IcnType.CSTLKNGT + (race - Race.KNGT);
            if (building == Building_t.BUILD_TENT) return IcnType.TENTKNGT + (race - Race.KNGT);
            return IcnType.UNKNOWN;
        }

        /// <summary>
        /// The monster of the week grows by a flat count in every dwelling.
        /// </summary>
        public static int GetGrownWeekOf(Monster mons) { return Statics.GetCastleGrownWeekOf(); }

        /// <summary>
        /// The monster of the month grows by a percentage.
        /// </summary>
        public static int GetGrownMonthOf() { return Statics.GetCastleGrownMonthOf(); }
    }
}
