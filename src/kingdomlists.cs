/*
 * Named list types holding one kingdom's castles and heroes.
 */
namespace Heroes2
{
	public class KingdomCastles : VecCastles
	{
		public KingdomCastles ()
		{
		}
	}

	public class KingdomHeroes : VecHeroes
	{
		public KingdomHeroes ()
		{
		}
	}
}
