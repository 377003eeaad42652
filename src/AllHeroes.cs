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
        public void Init() { throw new NotImplementedException(); }
        public Heroes Get(int id) { throw new NotImplementedException(); }
        public Heroes Get(Vector2 center) { throw new NotImplementedException(); }
        public Heroes GetFreeman(Race race) { throw new NotImplementedException(); }
        public bool HaveTwoFreemans() { throw new NotImplementedException(); }
        public void Scoute(Color color) { throw new NotImplementedException(); }
        public Heroes GetGuest(Castle castle) { throw new NotImplementedException(); }
        public Heroes GetGuard(Castle castle) { throw new NotImplementedException(); }
    }
}
