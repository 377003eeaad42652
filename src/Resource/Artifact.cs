using System;

namespace Heroes2.Resource
{
    public class Artifact
    {
        public Artifact(ArtifactType id) { }

        public ArtifactType GetID() { throw new NotImplementedException(); }
        public void SetID(ArtifactType id) { throw new NotImplementedException(); }
        public bool isValid() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public Spell GetSpell() { throw new NotImplementedException(); }
        public void SetSpell(int spell) { throw new NotImplementedException(); }
    }
}
