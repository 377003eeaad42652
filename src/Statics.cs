/*
 * Holds game rule values in static fields; only the overview distance table and the castle growth
 * values are exposed, through static getters.
 */
namespace Heroes2
{
    public class Statics
    {
        static int whirlpool_lost_percent = 50;
        static int gameover_lost_days = 7;
        static int kingdom_max_heroes = 8;
        static int castle_grown_well = 2;
        static int castle_grown_wel2 = 8;
        static int castle_grown_week_of = 5;
        static int castle_grown_month_of = 100;
        static int[] overview_distance = { 4, 5, 4, 1, 10, 9, 8 };
        static int[] mageguild_restore_spell_points_day = { 20, 40, 60, 80, 100 };
        static int heroes_spell_points_day = 1;
        static int spell_dd_distance = 0;
        static int spell_dd_sp = 0;
        static int spell_dd_hp = 0;
        private int uniq;

        static int[] objects_mod =
        {
            1,
            1,
            1,
            2,
            -1,
            -1,
            -1,
            1,
            1,
            1,
            1,
            -2
        };

        float monster_upgrade_ratio = 1f;

        public Statics()
        {

        }

        public static int GetOverViewDistance(Distance distance)
        {
            // The enum's integer value indexes the table: value 4 gives 10, and 7 or above gives 0
            // because the table has seven entries.
            int d = (int)distance;
            return (d < overview_distance.Length) ? overview_distance[d] : 0;
        }

        /// <summary>
        /// Returns the stored value, 5, unchanged; GetCastleGrownMonthOf likewise returns 100.
        /// </summary>
        public static int GetCastleGrownWeekOf()
        {
            return castle_grown_week_of;
        }

        public static int GetCastleGrownMonthOf()
        {
            return castle_grown_month_of;
        }
    }
}
