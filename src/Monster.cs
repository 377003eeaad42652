/*
 * Holds the monster name table and the small game types built on it. A Monster is just a monster_t
 * used as an index into that table, so the table must follow monster_t's order. Troops, armies and
 * weeks ask it for validity and names. Week draws random week and month kinds with its own
 * generator and gives unnamed weeks a sky name, while Monster's generator picks the monster of a
 * week or month. Recruits and CastleHeroes only hold heroes.
 */
using System;
using System.Collections.Generic;

namespace Heroes2
{
    public class Monster
    {
        /// <summary>
        /// One entry per monster_t, in its order; only the names are used yet.
        /// </summary>
        static monstats_t[] monsters =
        {
            Stats("Unknown Monster", "Unknown Monsters"),
            Stats("Air Element", "Air Elements"),
            Stats("Archer", "Archers"),
            Stats("Boar", "Boars"),
            Stats("Bone Dragon", "Bone Dragons"),
            Stats("Cavalry", "Cavalries"),
            Stats("Centaur", "Centaurs"),
            Stats("Cyclops", "Cyclopes"),
            Stats("Dragon", "Dragons"),
            Stats("Druid", "Druids"),
            Stats("Dwarf", "Dwarves"),
            Stats("Earth Element", "Earth Elements"),
            Stats("Elf", "Elves"),
            Stats("Fire Element", "Fire Elements"),
            Stats("Gargoyle", "Gargoyles"),
            Stats("Goblin", "Goblins"),
            Stats("Genie", "Genies"),
            Stats("Ghost", "Ghosts"),
            Stats("Golem", "Golems"),
            Stats("Griffin", "Griffins"),
            Stats("Halfling", "Halflings"),
            Stats("Hydra", "Hydras"),
            Stats("Lich", "Liches"),
            Stats("Mage", "Mages"),
            Stats("Medusa", "Medusas"),
            Stats("Minotaur", "Minotaurs"),
            Stats("Mummy", "Mummies"),
            Stats("Nomad", "Nomads"),
            Stats("Ogre", "Ogres"),
            Stats("Orc", "Orcs"),
            Stats("Phoenix", "Phoenixes"),
            Stats("Pikeman", "Pikemen"),
            Stats("Paladin", "Paladins"),
            Stats("Peasant", "Peasants"),
            Stats("Roc", "Rocs"),
            Stats("Rogue", "Rogues"),
            Stats("Skeleton", "Skeletons"),
            Stats("Sprite", "Sprites"),
            Stats("Swordsman", "Swordsmen"),
            Stats("Titan", "Titans"),
            Stats("Troll", "Trolls"),
            Stats("Unicorn", "Unicorns"),
            Stats("Vampire", "Vampires"),
            Stats("Water Element", "Water Elements"),
            Stats("Wolf", "Wolves"),
            Stats("Zombie", "Zombies"),
        };

        static Random random = new Random();

        /// <summary>
        /// This is the index into monsters; it is set once in the constructor and never changed.
        /// </summary>
        monster_t id;

        public Monster(monster_t monster) { id = monster; }

        static monstats_t Stats(string name, string multiname)
        {
            // Every stat except the two names is zero, default or null.
            return new monstats_t(0, 0, 0, 0, 0, default(Speed), 0, 0, name, multiname, null);
        }

        /// <summary>
        /// Only UNKNOWN is invalid; any other value counts as valid, even one past the end of the
        /// table.
        /// </summary>
        public bool isValid() { return id != monster_t.UNKNOWN; }

        /// <summary>
        /// Indexes the table directly, so a value outside 0 to 45 throws IndexOutOfRangeException.
        /// </summary>
        public string GetName() { return monsters[(int)id].name; }

        public string GetMultiName() { return monsters[(int)id].multiname; }

        public override string ToString() { return GetName(); }

        /// <summary>
        /// Any real monster may be the monster of the week or of the month.
        /// </summary>
        public static monster_t Rand4WeekOf() { return (monster_t)random.Next(1, monsters.Length); }

        /// <summary>
        /// Next's upper bound is exclusive, so both draws give 1 to 45 and never 0, the Unknown
        /// Monster entry.
        /// </summary>
        public static monster_t Rand4MonthOf() { return (monster_t)random.Next(1, monsters.Length); }
    }

    public class Cost
    {
    }

    public class Troop
    {
        Monster monster;
        int count;

        public Troop(Monster monster, int count)
        {
            this.monster = monster;
            this.count = count;
        }

        /// <summary>
        /// A troop is valid only with a valid monster and a count of at least one; a count of 0 or
        /// less makes it invalid.
        /// </summary>
        public bool isValid() { return monster.isValid() && count > 0; }
    }

    /// <summary>
    /// The troops of a castle's garrison.
    /// </summary>
    public class Army : List<Troop>
    {
        /// <summary>
        /// True when at least one troop is valid, so an empty army is invalid.
        /// </summary>
        public bool isValid() { return Exists(troop => troop.isValid()); }
    }

    public class Week
    {
        /// <summary>
        /// An unnamed week takes its name from the sky the astrologers read.
        /// </summary>
        static string[] skies = { "Sun", "Moon", "Comet", "Eclipse", "Stars" };
        static Random random = new Random();

        WeekType type;
        monster_t monster;
        string name;

        public Week(WeekType type, monster_t monster)
        {
            this.type = type;
            this.monster = monster;
            // MONSTERS uses the monster's singular name, such as "Goblin". Every type other than
            // MONSTERS and PLAGUE, UNNAMED included, gets one of the five sky names at random.
            switch (type)
            {
                case WeekType.MONSTERS: name = new Monster(monster).GetName(); break;
                case WeekType.PLAGUE: name = "Plague"; break;
                default: name = skies[random.Next(skies.Length)]; break;
            }
        }

        public WeekType getType() { return type; }

        public monster_t GetMonster() { return monster; }

        public string GetName() { return name; }

        /// <summary>
        /// One week in four is a week of a monster.
        /// </summary>
        public static WeekType WeekRand()
        {
            return random.Next(4) == 0 ? WeekType.MONSTERS : WeekType.UNNAMED;
        }

        /// <summary>
        /// A month is of the plague one time in ten, of a monster four times in ten.
        /// </summary>
        public static WeekType MonthRand()
        {
            // r = 0 gives PLAGUE, r = 1 to 4 gives MONSTERS and r = 5 to 9 gives UNNAMED; for
            // example, r = 3 makes a monster month.
            int r = random.Next(10);
            return r == 0 ? WeekType.PLAGUE : r < 5 ? WeekType.MONSTERS : WeekType.UNNAMED;
        }
    }

    /// <summary>
    /// The two heroes a kingdom may hire this week.
    /// </summary>
    public class Recruits
    {
        Heroes hero1;
        Heroes hero2;

        public Heroes GetHero1() { return hero1; }
        public Heroes GetHero2() { return hero2; }
        /// <summary>
        /// An empty slot gives HeroNames.UNKNOWN instead of throwing.
        /// </summary>
        public HeroNames GetID1() { return hero1 != null ? (HeroNames)hero1.GetID() : HeroNames.UNKNOWN; }
        public HeroNames GetID2() { return hero2 != null ? (HeroNames)hero2.GetID() : HeroNames.UNKNOWN; }
        public void Reset() { hero1 = hero2 = null; }
        public void SetHero1(Heroes hero) { hero1 = hero; }
        public void SetHero2(Heroes hero) { hero2 = hero; }
    }

    /// <summary>
    /// The hero visiting a castle and the hero guarding it.
    /// </summary>
    public class CastleHeroes
    {
        Heroes guest;
        Heroes guard;

        public CastleHeroes(Heroes guest, Heroes guard)
        {
            this.guest = guest;
            this.guard = guard;
        }
    }
}
