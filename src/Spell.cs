using System;
using System.Collections.Generic;

namespace Heroes2
{
    public class Spell
    {
        public int GetID() { throw new NotImplementedException(); }
        public bool isValid() { throw new NotImplementedException(); }
    }

    public class SpellStorage : List<Spell>
    {
        public SpellStorage GetSpells(int level) { throw new NotImplementedException(); }
        public void Append(SpellStorage spells) { throw new NotImplementedException(); }
    }
}
