/*
 * Holds a monster kind's stats by copying the constructor's eleven arguments into public fields:
 * combat values, speed, growth, shots, singular and plural names, and cost.
 */
namespace Heroes2 {
    public class monstats_t {
        public monstats_t(int a, int d, int min, int max, int h, Speed sp, int gr, int sh, string n, string mul, Cost c) {
            attack = a; defense = d; damageMin = min; damageMax = max; hp = h; speed = sp; grown = gr; shots = sh; name = n; multiname = mul; cost = c;
        }
        public int attack, defense, damageMin, damageMax, hp;
        public Speed speed;
        public int grown, shots;
        public string name, multiname;
        public Cost cost;
    }
}
