using System;

namespace Heroes2
{
    public static class RaceExtension
	{
		// One generator for all calls: generators seeded from the clock close together repeat.
		static Random rand = new Random ();

		public static Race GetRand (this Race r){

            // The upper bound is exclusive: 1–6 each map to a castle race, so NONE is never returned.
            switch (rand.Next(1, 7))
			{
				case 1:	return(Race.KNGT);
				case 2:	return(Race.BARB);
				case 3:	return(Race.WZRD);
				case 4:	return(Race.NECR);
				case 5:	return(Race.SORC);
				case 6:	return(Race.WRLK);
				default:	break;
			}

			return (Race.NONE);
		}
	}
}
