using System.Collections.Generic;

namespace Heroes2
{
    /// <summary>
    /// A spell by its map id; 0 is no spell. The level is 0 when it is not known.
    /// </summary>
    public class Spell
    {
        int id;
        int level;

        public Spell(int id, int level = 0)
        {
            this.id = id;
            this.level = level;
        }

        public int GetID() { return id; }

        public int Level() { return level; }

        public bool isValid() { return id != 0; }
    }

    public class SpellStorage : List<Spell>
    {
        public SpellStorage GetSpells(int level)
        {
            SpellStorage res = new SpellStorage();
            res.AddRange(FindAll(s => s.Level() == level));
            return res;
        }

        /// <summary>
        /// Invalid spells and ids already stored are skipped.
        /// </summary>
        public void Append(SpellStorage spells)
        {
            foreach (Spell spell in spells)
                if (spell.isValid() && !Exists(s => s.GetID() == spell.GetID()))
                    Add(spell);
        }
    }
}
