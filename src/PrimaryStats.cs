/*
 * Plain data holders for hero statistics. primary_t groups four primary values, secondary_t
 * fourteen secondary skill values, and stats_t bundles them into one record with an id. The
 * constructors copy their arguments straight into fields with no checks.
 */
namespace Heroes2
{
    public class primary_t
    {
        public int attack;
        public int defense;
        public int power;
        public int knowledge;

        public primary_t(int a, int d, int p, int k)
        {
            attack = a;
            defense = d;
            power = p;
            knowledge = k;
        }
    }



    public class secondary_t
    {
        public int archery;
        public int ballistics;
        public int diplomacy;
        public int eagleeye;
        public int estates;
        public int leadership;
        public int logistics;
        public int luck;
        public int mysticism;
        public int navigation;
        public int necromancy;
        public int pathfinding;
        public int scouting;
        public int wisdom;

        /// <summary>
        /// Arguments map by position in alphabetical skill order, archery first and wisdom last, so
        /// a call must list all fourteen values in that order.
        /// </summary>
        public secondary_t(
                int a, int b, int d, int e,
                int es, int l, int lo, int lu,
                int mys, int nav, int ne, int path, int sc, int wis)
        {

            archery = a;
            ballistics = b;
            diplomacy = d;
            eagleeye = e;
            estates = es;
            leadership = l;
            logistics = lo;
            luck = lu;
            mysticism = mys;
            navigation = nav;
            necromancy = ne;
            pathfinding = path;
            scouting = sc;
            wisdom = wis;
        }
    }

    /// <summary>
    /// Holds references to the primary_t and secondary_t objects passed in, so changing one of
    /// those objects later shows through in every stats_t that shares it.
    /// </summary>
    public class stats_t
    {
        public string id;
        public primary_t captain_primary;
        public primary_t initial_primary;
        public int initial_book;
        public int initial_spell;
        public secondary_t initial_secondary;
        public int over_level;
        public primary_t mature_primary_under;
        public primary_t mature_primary_over;
        public secondary_t mature_secondary;

        /// <summary>
        /// The three primary sets and the two secondary sets share a type, so only their positions
        /// decide which field each one fills.
        /// </summary>
        public stats_t(string i, primary_t captain,
                primary_t initial, int book, int spell, secondary_t second, int over,
                primary_t under, primary_t m_over, secondary_t mature)
        {
            id = i;
            captain_primary = captain;
            initial_primary = initial;
            initial_book = book;
            initial_spell = spell;
            initial_secondary = second;
            over_level = over;
            mature_primary_under = under;
            mature_primary_over = m_over;
            mature_secondary = mature;
        }
    }
}
