using System;

namespace Heroes2.Resource
{
    public class Artifact
    {
        ArtifactType id;

        public Artifact(ArtifactType id)
        {
            this.id = id;
        }

        public ArtifactType GetID() { return id; }
        public void SetID(ArtifactType id) { throw new NotImplementedException(); }
        public bool isValid() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public Spell GetSpell() { throw new NotImplementedException(); }
        public void SetSpell(int spell) { throw new NotImplementedException(); }
    }
}
