using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heroes2
{
    // A list of heroes
    public class VecHeroes : List<Heroes>
    {
    }

    // The whole roster of heroes
    public class AllHeroes : VecHeroes
    {
        static readonly Race[] races = { Race.KNGT, Race.BARB, Race.SORC, Race.WRLK, Race.WZRD, Race.NECR };
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Every hero of HeroNames, all free: nine to each race in portrait order, then the rest
        /// without a race, which GetFreeman never offers.
        /// </summary>
        public void Init()
        {
            Clear();
            for (int id = 0; id < (int)HeroNames.UNKNOWN; id++)
                Add(new Heroes((HeroNames)id, id / 9 < races.Length ? races[id / 9] : Race.NONE));
        }

        /// <summary>
        /// The hero with that id, or null.
        /// </summary>
        public Heroes Get(int id)
        {
            return 0 <= id && id < Count ? this[id] : null;
        }

        // The hero standing on center
        public Heroes Get(Vector2 center)
        {
            return Find(hero => hero.isPosition(center));
        }

        /// <summary>
        /// A free hero of that race, any race for NONE, picked at random; null when there is none.
        /// </summary>
        public Heroes GetFreeman(Race race)
        {
            List<Heroes> free = FindAll(hero => hero.isFreeman() && hero.GetRace() != Race.NONE && (race == Race.NONE || hero.GetRace() == race));
            return free.Count > 0 ? free[random.Next(free.Count)] : null;
        }

        public bool HaveTwoFreemans()
        {
            return FindAll(hero => hero.isFreeman() && hero.GetRace() != Race.NONE).Count > 1;
        }

        /// <summary>
        /// Clears the fog around the heroes of the given colours.
        /// </summary>
        public void Scoute(Color color)
        {
            foreach (Heroes hero in this)
                if ((color & hero.GetColor()) != 0)
                    Game.WorldInstance.Map.ClearFog(hero.GetIndex(), Game.Instance.GetViewDistance(Distance.VIEW_HEROES), color);
        }

        // The visiting hero in the castle
        public Heroes GetGuest(Castle castle)
        {
            return Find(hero => hero.isPosition(castle.GetCenter()) && !hero.IsMode((int)HeroMode.GUARDIAN));
        }

        // The hero guarding the castle
        public Heroes GetGuard(Castle castle)
        {
            return Find(hero => hero.isPosition(castle.GetCenter()) && hero.IsMode((int)HeroMode.GUARDIAN));
        }
    }
}
