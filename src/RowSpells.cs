namespace Heroes2
{
    /// <summary>
    /// Holds a spell set and a rectangle; the constructor sets neither.
    /// </summary>
    public class RowSpells
    {
        SpellStorage spells;
        UnityEngine.Rect coords;
        
        public RowSpells() { }
    }
}
