/*
 * Keeps a count of each of the seven resources and does element-wise arithmetic on them. Every
 * operator builds a new payment_t, so the operands are never changed.
 */
namespace Heroes2.Resource
{
    /// <summary>
    /// Amounts of the seven resources.
    /// </summary>
    public class Funds
    {
        public int wood;
        public int mercury;
        public int ore;
        public int sulfur;
        public int crystal;
        public int gems;
        public int gold;

        public Funds() { }

        /// <summary>
        /// Only the named resource gets count and the others stay 0; a type outside the seven
        /// leaves all amounts at 0.
        /// </summary>
        public Funds(ResourceType type, int count)
        {
            switch (type)
            {
                case ResourceType.WOOD: wood = count; break;
                case ResourceType.MERCURY: mercury = count; break;
                case ResourceType.ORE: ore = count; break;
                case ResourceType.SULFUR: sulfur = count; break;
                case ResourceType.CRYSTAL: crystal = count; break;
                case ResourceType.GEMS: gems = count; break;
                case ResourceType.GOLD: gold = count; break;
            }
        }

        /// <summary>
        /// ResourceCount's first is the type and its second is the amount.
        /// </summary>
        public Funds(ResourceCount rc) : this(rc.first, rc.second) { }

        public static Funds operator +(Funds a, Funds b)
        {
            return Make(a.gold + b.gold, a.wood + b.wood, a.mercury + b.mercury, a.ore + b.ore,
                a.sulfur + b.sulfur, a.crystal + b.crystal, a.gems + b.gems);
        }

        public static Funds operator -(Funds a, Funds b)
        {
            return Make(a.gold - b.gold, a.wood - b.wood, a.mercury - b.mercury, a.ore - b.ore,
                a.sulfur - b.sulfur, a.crystal - b.crystal, a.gems - b.gems);
        }

        /// <summary>
        /// Every amount is scaled: gold 100 and wood 2, times 3, gives gold 300 and wood 6.
        /// </summary>
        public static Funds operator *(Funds a, int mul)
        {
            return Make(a.gold * mul, a.wood * mul, a.mercury * mul, a.ore * mul,
                a.sulfur * mul, a.crystal * mul, a.gems * mul);
        }

        /// <summary>
        /// How many of the seven amounts are not zero.
        /// </summary>
        public int GetValidItems()
        {
            // Negative amounts count too: gold -5, wood 3 and the rest 0 gives 2.
            int count = 0;
            foreach (int value in new int[] { gold, wood, mercury, ore, sulfur, crystal, gems })
            {
                if (value != 0) count++;
            }
            return count;
        }

        public void Reset()
        {
            gold = wood = mercury = ore = sulfur = crystal = gems = 0;
        }

        /// <summary>
        /// Takes gold first, like payment_t's constructor and unlike the field order above, so
        /// callers must pass the arguments in this order.
        /// </summary>
        static Funds Make(int gold, int wood, int mercury, int ore, int sulfur, int crystal, int gems)
        {
            return new payment_t(gold, wood, mercury, ore, sulfur, crystal, gems);
        }
    }

    /// <summary>
    /// A cost or a profit, in the column order of profitconditions.cs.
    /// </summary>
    public class payment_t : Funds
    {
        public payment_t(int gold, int wood, int mercury, int ore, int sulfur, int crystal, int gems)
        {
            this.gold = gold;
            this.wood = wood;
            this.mercury = mercury;
            this.ore = ore;
            this.sulfur = sulfur;
            this.crystal = crystal;
            this.gems = gems;
        }
    }
}
