using System.Collections.Generic;
using UnityEngine;

namespace Heroes2{
	/// <summary>
	/// Seven kingdoms: six player colors, then a NONE kingdom at index 6.
	/// </summary>
	public class Kingdoms : List <Kingdom>
    {
		public Kingdoms ()
		{
			
		}
		
		/// <summary>
		/// The order of adds must match the indexes in GetKingdom: BLUE 0, GREEN 1, RED 2, YELLOW
		/// 3, ORANGE 4, PURPLE 5, NONE 6.
		/// </summary>
		public void Init(){
			Clear ();
			
			/* add player kingdom */
			Kingdom kingdom = new Kingdom ();
			kingdom.Init (Color.BLUE);
			Add (kingdom);
			
			kingdom = new Kingdom ();
			kingdom.Init (Color.GREEN);
			Add (kingdom);
			
			kingdom = new Kingdom ();
			kingdom.Init (Color.RED);
			Add (kingdom);
			
			kingdom = new Kingdom ();
			kingdom.Init (Color.YELLOW);
			Add (kingdom);
			
			kingdom = new Kingdom ();
			kingdom.Init (Color.ORANGE);
			Add (kingdom);
			
			kingdom = new Kingdom ();
			kingdom.Init (Color.PURPLE);
			Add (kingdom);

			kingdom = new Kingdom ();
			kingdom.Init (Color.NONE);
			Add (kingdom);
		}

    /* clear kingdom data */
    public void clear (){
			foreach (Kingdom kingdom in this)
				kingdom.clear ();
		}

    /* with starting heroes */
    public void ApplyPlayWithStartingHero(){
			foreach (Kingdom kingdom in this)
					kingdom.ApplyPlayWithStartingHero();
		}

    /* new day */
		public void NewDay(){
			foreach (Kingdom kingdom in this)
					kingdom.ActionNewDay ();
		}

    /* new week */
		public void NewWeek(){
				// Only the colours of the map's players, whose race the recruits need.
				foreach (Kingdom kingdom in this)
						if (Game.Instance.players.ContainsKey (kingdom.GetColor ()))
								kingdom.ActionNewWeek ();
		}

    /* new month */
		public void NewMonth(){
			foreach (Kingdom kingdom in this)
					kingdom.ActionNewMonth ();
		}

    /* get kingdom */
    public Kingdom GetKingdom(Color color){
			// This needs Init to have run. Otherwise the list indexer throws
			// ArgumentOutOfRangeException.
			switch (color)
			{
					case Color.BLUE:
							return this [0];
					case Color.GREEN:
							return this [1];
					case Color.RED:
							return this [2];
					case Color.YELLOW:
							return this [3];
					case Color.ORANGE:
							return this [4];
					case Color.PURPLE:
							return this [5];

					default:
					break;
			}
			
			/* empty kingdom */
			return this [6];
		}

    /* get colors for end game: loss all colors */
    public int GetLossColors(){
			return 0;
		}

    /* get colors for end game: not loss all color */
    public int GetNotLossColors(){
			return 0;
		}

    /* find victory colors */
    public int FindWins (int i){
			return 0;
		}

    /* add heroes */
    public void AddHeroes (AllHeroes heroes){
			foreach (Heroes hero in heroes){
				Color color = hero.GetColor();
				// Heroes and castles without an owner are skipped, not put in the NONE kingdom.
				if (color != Color.NONE){
					Kingdom kingdom = GetKingdom (color);
				kingdom.AddHeroes(hero);
				}
			}
    }

    /* add castles */
    public void AddCastles (AllCastles castles){
			foreach(Castle castle in castles){
				Color color = castle.GetColor ();
		
					if (color != Color.NONE){
					Kingdom kingdom = GetKingdom(color);
					kingdom.AddCastle(castle);
				}
			}
		}

    /* redraw castle icon */
    public void RedrawCastleIcon(MonoBehaviour behavior){
        }

    /* redraw all building in all castle */
    public void RedrawAllBuilding(){
			foreach (Kingdom kingdom in this)
				kingdom.CastleRedrawBuilding ();
		}
	}
}
