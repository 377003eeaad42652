namespace Heroes2.Resource
{
    /// <summary>
    /// An artifact; a spell scroll also holds its spell id. Two artifacts are equal when both
    /// match, so a bag finds a kind it holds.
    /// </summary>
    public class Artifact
    {
        ArtifactType id;
        int spell;

        public Artifact(ArtifactType id)
        {
            this.id = id;
        }

        public ArtifactType GetID() { return id; }

        public void SetID(ArtifactType id) { this.id = id; }

        public bool isValid() { return id != ArtifactType.UNKNOWN; }

        public void Reset()
        {
            id = ArtifactType.UNKNOWN;
            spell = 0;
        }

        public Spell GetSpell() { return new Spell(spell); }

        public void SetSpell(int spell) { this.spell = spell; }

        public override bool Equals(object obj)
        {
            Artifact art = obj as Artifact;
            return art != null && art.id == id && art.spell == spell;
        }

        public override int GetHashCode() { return (int)id * 256 + spell; }
    }
}
