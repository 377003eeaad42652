/*
 * Maps building, artifact and mine types to fixed payment amounts kept in one table. Each From
 * method turns its enum value into a text key, looks it up with Find and returns that row's cost,
 * or null when the value has no key or no row matches. Kingdom.GetIncome multiplies these amounts
 * by counts and sums them.
 */
using System;
using Heroes2.Resource;

namespace Heroes2
{
    #region profitstats_t
    /// <summary>
    /// One table row: a text key and the amount it pays.
    /// </summary>
    public class profitstats_t
	{
		/// <summary>
		/// Key compared exactly by Find.
		/// </summary>
		public string id = null;

		/// <summary>
		/// Amount handed back by the From methods.
		/// </summary>
		public payment_t cost;

        public profitstats_t (string name, payment_t c){
			id = name;
            cost = c;
        }
    }
    #endregion

    public static class ProfitConditions
	{
		/// <summary>
		/// Gold-paying rows put their amount in the first payment_t slot, and each mine or endless
		/// resource row puts its single value in one other slot. The last row has an empty key and
		/// zero payment.
		/// </summary>
		public static profitstats_t[] _profits =
		{
			new profitstats_t("castle", 					new payment_t(1000, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("town", 						new payment_t(250, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("statue", 					new payment_t(250, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("dungeon", 					new payment_t(500, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("sawmill", 					new payment_t(0, 2, 0, 0, 0, 0, 0)),
			new profitstats_t("alchemylab", 				new payment_t(0, 0, 1, 0, 0, 0, 0)),
			new profitstats_t("mine_ore", 					new payment_t(0, 0, 0, 2, 0, 0, 0)),
			new profitstats_t("mine_sulfur", 				new payment_t(0, 0, 0, 0, 1, 0, 0)),
			new profitstats_t("mine_crystal", 				new payment_t(0, 0, 0, 0, 0, 1, 0)),
			new profitstats_t("mine_gems", 					new payment_t(0, 0, 0, 0, 0, 0, 1)),
			new profitstats_t("mine_gold", 					new payment_t(1000, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("ultimate_golden_goose", 		new payment_t(10000, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("tax_lien", 					new payment_t(250, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("endless_sack_gold", 			new payment_t(1000, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("endless_bag_gold", 			new payment_t(750, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("endless_purse_gold", 		new payment_t(500, 0, 0, 0, 0, 0, 0)),
			new profitstats_t("endless_cord_wood", 			new payment_t(0, 1, 0, 0, 0, 0, 0)),
			new profitstats_t("endless_vial_mercury", 		new payment_t(0, 0, 1, 0, 0, 0, 0)),
			new profitstats_t("endless_cart_ore", 			new payment_t(0, 0, 0, 1, 0, 0, 0)),
			new profitstats_t("endless_pouch_sulfur", 		new payment_t(0, 0, 0, 0, 1, 0, 0)),
			new profitstats_t("endless_pouch_crystal", 		new payment_t(0, 0, 0, 0, 0, 1, 0)),
			new profitstats_t("endless_pouch_gems", 		new payment_t(0, 0, 0, 0, 0, 0, 1)),
			new profitstats_t(string.Empty, new payment_t(0, 0, 0, 0, 0, 0, 0))
		};
		
		/// <summary>
		/// Linear scan returning the first row whose key equals id, or null when none does.
		/// </summary>
		static profitstats_t Find (string id){
			foreach (profitstats_t p in _profits)
					if (p.id == id)
							return p;

			return null;
		}
		
		/// <summary>
		/// Returns null for unlisted buildings and for the special building of any race other than
		/// WRLK.
		/// </summary>
		public static payment_t FromBuilding (Building_t building, Race race){
			payment_t ptr = null;
			string name = string.Empty;

			switch (building)
			{
					case Building_t.BUILD_CASTLE:
							name ="castle";
							break;
					case Building_t.BUILD_TENT:
							name ="town";
							break;
					case Building_t.BUILD_STATUE:
							name ="statue";
							break;
					// Only the warlock special building has a row; other races leave name empty.
					case Building_t.BUILD_SPEC:
							// dungeon
							if (race == Race.WRLK)
									name ="dungeon";
							break;

					default:
							break;
			}

			// An empty name skips the lookup, so null comes back.
			if (!string.IsNullOrEmpty (name))
			{
					profitstats_t p = Find (name);
					if (p != null)
							ptr = p.cost;
			}

			return ptr;
		}
		
		/// <summary>
		/// Covers the gold and resource artifacts plus TAX_LIEN; GetIncome subtracts the tax lien
		/// amount rather than adding it.
		/// </summary>
		public static payment_t FromArtifact (ArtifactType artifact){
			payment_t ptr = null;

			string name = string.Empty;

			switch (artifact)
			{
					case ArtifactType.TAX_LIEN:
							name="tax_lien";
							break;
					case ArtifactType.GOLDEN_GOOSE:
							name="ultimate_golden_goose";
							break;
					case ArtifactType.ENDLESS_SACK_GOLD:
							name="endless_sack_gold";
							break;
					case ArtifactType.ENDLESS_BAG_GOLD:
							name="endless_bag_gold";
							break;
					case ArtifactType.ENDLESS_PURSE_GOLD:
							name="endless_purse_gold";
							break;
					case ArtifactType.ENDLESS_POUCH_SULFUR:
							name="endless_pouch_sulfur";
							break;
					case ArtifactType.ENDLESS_VIAL_MERCURY:
							name="endless_vial_mercury";
							break;
					case ArtifactType.ENDLESS_POUCH_GEMS:
							name="endless_pouch_gems";
							break;
					case ArtifactType.ENDLESS_CORD_WOOD:
							name="endless_cord_wood";
							break;
					case ArtifactType.ENDLESS_CART_ORE:
							name="endless_cart_ore";
							break;
					case ArtifactType.ENDLESS_POUCH_CRYSTAL:
							name="endless_pouch_crystal";
							break;

					default:
							break;
			}
			
			if(!string.IsNullOrEmpty (name))
			{
					profitstats_t p = Find (name);
					if (p != null)
							ptr = p.cost;
			}

			return ptr;
		}

    /* return cost for object mines from type */
		public static payment_t FromMine (ResourceType type){
			// WOOD maps to sawmill, MERCURY to alchemylab and the other resources to their mine
			// rows; GOLD pays 1000 per mine, and unlisted types yield null.
			payment_t ptr = null;

      string name = string.Empty;

			switch (type)
			{
					case ResourceType.ORE:
							name="mine_ore";
							break;
					case ResourceType.WOOD:
							name="sawmill";
							break;
					case ResourceType.MERCURY:
							name="alchemylab";
							break;
					case ResourceType.SULFUR:
							name="mine_sulfur";
							break;
					case ResourceType.CRYSTAL:
							name="mine_crystal";
							break;
					case ResourceType.GEMS:
							name="mine_gems";
							break;
					case ResourceType.GOLD:
							name="mine_gold";
							break;

					default:
							break;
			}

			if(!String.IsNullOrEmpty (name))
			{
					profitstats_t p = Find (name);
					if (p != null)
							ptr = p.cost;
			}

			return ptr;
		}
	}
}
