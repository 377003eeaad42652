using Heroes2.Maps;

namespace Heroes2
{
    /// <summary>
    /// A capturable site: its object type and owner, and its guards.
    /// </summary>
    public class CapturedObject
    {
        public ObjectColor objcol = new ObjectColor();
        Troop guardians;

        public Objects GetObject() { return objcol.first; }

        public Color GetColor() { return objcol.second; }

        public Troop GetTroop() { return guardians; }

        public void Set(Objects obj, Color col)
        {
            objcol.first = obj;
            objcol.second = col;
        }

        public void SetColor(Color col)
        {
            objcol.second = col;
        }
    }
}
