using System;

namespace Heroes2
{
    public class Monster
    {
        public Monster(monster_t monster) { }

        public bool isValid() { throw new NotImplementedException(); }
        public string GetMultiName() { throw new NotImplementedException(); }
        public static monster_t Rand4WeekOf() { throw new NotImplementedException(); }
        public static monster_t Rand4MonthOf() { throw new NotImplementedException(); }
    }

    public class Cost
    {
    }

    public class Troop
    {
        public Troop(Monster monster, int count) { }
    }

    public class Army
    {
        public bool isValid() { throw new NotImplementedException(); }
    }

    public class Week
    {
        public Week(WeekType type, monster_t monster) { }

        public WeekType getType() { throw new NotImplementedException(); }
        public monster_t GetMonster() { throw new NotImplementedException(); }
        public string GetName() { throw new NotImplementedException(); }
        public static WeekType WeekRand() { throw new NotImplementedException(); }
        public static WeekType MonthRand() { throw new NotImplementedException(); }
    }

    public class Recruits
    {
        public Heroes GetHero1() { throw new NotImplementedException(); }
        public Heroes GetHero2() { throw new NotImplementedException(); }
        public HeroNames GetID1() { throw new NotImplementedException(); }
        public HeroNames GetID2() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public void SetHero1(Heroes hero) { throw new NotImplementedException(); }
        public void SetHero2(Heroes hero) { throw new NotImplementedException(); }
    }

    public class CastleHeroes
    {
        public CastleHeroes(Heroes guest, Heroes guard) { }
    }
}
