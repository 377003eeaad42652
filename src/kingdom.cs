/*
 * Holds one player colour's state: its funds, castles, heroes, weekly recruits and the map objects
 * it has visited. The day, week and month actions drive the turn cycle, and each new day after the
 * first adds the income GetIncome sums from captured mines, castle buildings, hero artifacts and
 * the estates skill. Control, race and in-game status are not stored here but looked up by colour
 * in Game.Instance.players, so they mean nothing until the colour is set. Init runs clear first
 * and then sets the colour, because clear resets it to NONE and needs Game.Instance for the
 * lost-town countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Heroes2.Maps;
using Heroes2.Resource;
using Heroes2.Engine;
using Heroes2.Tools;

namespace Heroes2
{
	public class Kingdom : Modes
	{
		/// <summary>
		/// Key for every lookup in Game.Instance.players and for matching heroes that belong to
		/// this kingdom.
		/// </summary>
		Color	color;
		/// <summary>
		/// Current stock, reassigned with the result of Funds arithmetic by AddFundsResource and
		/// OddFundsResource.
		/// </summary>
		Funds	resource = new Funds();

    /* castles */
    KingdomCastles castles = new KingdomCastles();

		/* heroes */
		KingdomHeroes heroes = new KingdomHeroes();

		/* heroes for cond loss */
		KingdomHeroes heroes_cond_loss = new KingdomHeroes();

		/* recruits */
		Recruits recruits = new Recruits();

		/// <summary>
		/// Days left before a kingdom without castles reaches its loss; set to GetLostTownDays() +
		/// 1 by clear and AddCastle and counted down in ActionNewDay.
		/// </summary>
		int lost_town_days;

		Color visited_tents_colors;

		/// <summary>
		/// Pairs of tile index and object type; SetVisited keeps each pair at most once.
		/// </summary>
		List<IndexObject> visit_object = new List<IndexObject>();
		
		public World world{
			get{
				return Game.WorldInstance;
			}
		}
		
		/* max heroes */
		public int GetMaxHeroes(){
			// Fixed cap that AllowRecruitHero checks against.
			return 6;
		}
		
    /* init colors */
    public void Init (Color c){
			// clear sets color to NONE, so the colour is assigned only after it.
			clear ();
			color = c;
			/* heroes */
			heroes = new KingdomHeroes();
			
			/* castles */
			castles = new KingdomCastles();

      /* get initial resource */
      UpdateStartingResource ();
    }

    /* clear data */
    public void clear (){
			color = Color.NONE;
			visited_tents_colors = Color.NONE;
			// The extra day makes the countdown reach zero one day after the configured count of
			// castle-less days; with 7 configured it starts at 8.
			lost_town_days = Game.Instance.GetLostTownDays () + 1;
			
			heroes.Clear ();
			castles.Clear();
        
			visit_object.Clear ();
			
			recruits.Reset();
			heroes_cond_loss.Clear();
    }
		
		/* update resource */
		public void UpdateStartingResource(){
    }

		/* is play */
		public bool isPlay(){
			return Game.Instance.players.GetPlayerInGame (color);
		}

    /* is loss all */
		public bool isLoss(){
			// Both lists empty counts as loss; ActionNewDay checks this before anything else.
			return castles.Count == 0 && heroes.Count == 0;
		}

    /* allow payment */
    public bool AllowPayment (Funds funds){
			// Each resource passes if the stock covers it or its cost is zero, so a zero cost
			// passes even against a negative stock; 500 gold and 2 wood against 300 gold and 0 ore
			// passes.
			return (resource.wood >= funds.wood || funds.wood == 0)
					&& (resource.mercury >= funds.mercury || funds.mercury == 0)
					&& (resource.ore >= funds.ore || funds.ore == 0)
					&& (resource.sulfur >= funds.sulfur || funds.sulfur == 0)
					&& (resource.crystal >= funds.crystal || funds.crystal == 0)
					&& (resource.gems >= funds.gems || funds.gems == 0)
					&& (resource.gold >= funds.gold || 0 == funds.gold);
		}

    /* allow recruit hero */
		public bool AllowRecruitHero (bool check_payment, int level){
			// Only the hero count against GetMaxHeroes decides; with six heroes this returns
			// false.
			return heroes.Count < GetMaxHeroes();
		}

    /* get color */
		public control_t GetControl(){
			return Game.Instance.players.GetPlayerControl (color);
		}
		public Color GetColor(){
			return color;
		}
		
		/* get race */
		public Race GetRace(){
			return Game.Instance.players.GetPlayerRace (color);
		}

    /* add resource */
    public void AddFundsResource (Funds funds){
			// Funds addition gives the new stock, which replaces the field.
			resource = resource + funds;
		}

    /* ood resource */
    public void OddFundsResource (Funds funds){
			resource = resource - funds;
		}

    /* add heroes */
    public void AddHeroes (Heroes hero){
			heroes.Add(hero);
    }

    /* remove heroes */
    public void RemoveHeroes (Heroes hero){
			heroes.Remove(hero);
    }

        /* apply play with seconds */
    public void ApplyPlayWithStartingHero(){
			// Kingdoms not in play or without castles get no starting hero.
			if (isPlay () && castles.Count > 0)
			{
					// Falls back to the first list entry when GetFirstCastle gives null.
					Castle castle = castles.GetFirstCastle ();
					if (castle == null)
						castle = castles[0];

					Vector2 pt = castle.GetCenter();
					// Only the tile one row below the castle centre is checked for a hero.
					Heroes hero = Game.WorldInstance.GetTiles ((int)pt.x, (int)pt.y + 1).GetHeroes ();

					// hero is good
					if (hero != null && hero.GetColor() == GetColor())
						{
              // The patrol mode is read before SetFreeman and Recruit so that it and the patrol
              // center can be set again after them.
              bool patrol = hero.IsMode ((int)HeroMode.PATROL);
              Debug.LogWarning ("ApplyPlayWithStartingHero calling SetFreeman");
							// The hero is freed with a win result and then recruited into this
							// castle.
							hero.SetFreeman (BattleResult.RESULT_WINS);
              hero.Recruit (castle);

							if (patrol){
									hero.SetMode((int)HeroMode.PATROL);
									// The patrol centre becomes the castle centre pt.
									hero.SetCenterPatrol(pt);
							}
					}
					else{
          // or find heroes to freeman
            Debug.LogWarning ("ApplyPlayWithStartingHero calling GetFreemanHeroes");
            // Otherwise a free hero of the castle's race is taken, and recruited only while the
            // kingdom is under the hero cap.
            hero = world.GetFreemanHeroes (castle.GetRace ());
              if (hero != null && AllowRecruitHero(false, 0))
              hero.Recruit (castle);
            }
		}
	}

    /* get castle list pointer */
    public KingdomCastles GetCastles (){
			// Returns the kingdom's own list object, so changes made through it show up here.
			return castles;
		}

    /* get heroes list pointer */
    public KingdomHeroes GetHeroes (){
			return heroes;
		}
		
		/* add castle */
		public void AddCastle (Castle castle){
			castles.Add (castle);
			// A town won back starts the countdown anew for its next loss.
			lost_town_days = Game.Instance.GetLostTownDays () + 1;
		}
		
    /* remove castle */
    public void RemoveCastle (Castle castle){
			castles.Remove(castle);
		}

    /* action before turn */
		public void ActionBeforeTurn(){
			// Each hero's path is recomputed before the turn starts.
			foreach (Heroes hero in heroes)
            hero.RescanPath();
    }

    /* Is control ai ? */
    public bool isControlAI(){
			return control_t.CONTROL_AI == GetControl();
		}

    /* payment */
    public Funds GetIncome (IncomeType type){
			// Starts from an empty Funds and adds each income kind whose bit is set in type.
			Funds funds = new Funds ();
			
			/* all resource */
			if (0 != (IncomeType.INCOME_RESOURCE & type)){
					// capture object
					ResourceType[] resources_list = new ResourceType[] {
						ResourceType.WOOD,
						ResourceType.ORE,
						ResourceType.MERCURY,
						ResourceType.SULFUR,
						ResourceType.CRYSTAL,
						ResourceType.GEMS,
						ResourceType.GOLD,
						ResourceType.UNKNOWN,
					};
					
					// The UNKNOWN entry ends the loop, so each real resource is visited once.
					for (int i = 0; resources_list [i] != ResourceType.UNKNOWN; ++i){
							payment_t mines = ProfitConditions.FromMine (resources_list [i]);
							int count = world.CountCapturedMines (resources_list [i], GetColor ());
							
							// Mine payment times captured count; two sawmills give 4 wood, since a
							// sawmill pays 2.
							funds += mines * count;
					}
			}

			/* buildings */
			if (0 != (IncomeType.INCOME_BUYBUILD & type))
			{
					// A castle pays 1000 gold and a town 250, plus 250 for a statue and 500 for a
					// warlock castle's special building; a castle with a statue gives 1250.
					foreach(Castle castle in castles)
					{
							// castle or town
							funds += ProfitConditions.FromBuilding (castle.isCastle () ? Building_t.BUILD_CASTLE : Building_t.BUILD_TENT, Race.NONE);

							// statue
							if (castle.isBuild (Building_t.BUILD_STATUE))
								funds += ProfitConditions.FromBuilding (Building_t.BUILD_STATUE, Race.NONE);

							// dungeon
							if (castle.isBuild (Building_t.BUILD_SPEC) && castle.GetRace () == Race.WRLK)
									funds += ProfitConditions.FromBuilding (Building_t.BUILD_SPEC, Race.WRLK);
					}
			}
			
			/* artifacts and bonus depends hero */
			if (0 != (IncomeType.INCOME_OTHERS & type)){
					ArtifactType[] artifacts_list = new ArtifactType[] {
						ArtifactType.GOLDEN_GOOSE,
						ArtifactType.ENDLESS_SACK_GOLD,
						ArtifactType.ENDLESS_BAG_GOLD,
						ArtifactType.ENDLESS_PURSE_GOLD,
						ArtifactType.ENDLESS_POUCH_SULFUR,
						ArtifactType.ENDLESS_VIAL_MERCURY,
						ArtifactType.ENDLESS_POUCH_GEMS,
						ArtifactType.ENDLESS_CORD_WOOD,
						ArtifactType.ENDLESS_CART_ORE,
						ArtifactType.ENDLESS_POUCH_CRYSTAL,
						ArtifactType.UNKNOWN
					};
					
					// Each listed artifact pays its table amount once per copy in each hero's bag;
					// a hero carrying two endless bags of gold adds 1500 gold.
					for (int i = 0; artifacts_list [i] != ArtifactType.UNKNOWN; ++i)
						{
							foreach(Heroes heroes_kingdom in heroes)
									funds += ProfitConditions.FromArtifact (artifacts_list [i]) * heroes_kingdom.GetBagArtifacts ().Count (artifacts_list [i]);
					}

					// Each tax lien copy in any hero's bag takes 250 gold away.
					foreach(Heroes heroes_kingdom in heroes)
						funds -= ProfitConditions.FromArtifact (ArtifactType.TAX_LIEN) * heroes_kingdom.GetBagArtifacts ().Count (ArtifactType.TAX_LIEN);
			}
			
			/* estates only day */
			if (0 != (IncomeType.INCOME_DAY & type)){
					foreach(Heroes hero in heroes)
					{
							// The hero's estates value is added straight to gold, with no table
							// lookup.
							funds.gold += hero.GetSecondaryValues (SecondarySkills.ESTATES);
					}
			}
			
			return funds;
		}
		
		/* action for current day */
		public void ActionNewDay(){
			// if loss, or capitol is lost
			if (isLoss() || 0 == lost_town_days){
					// Loss ends the day for this kingdom: no mode reset, no castle or hero actions
					// and no income.
					LossPostActions();
					return;
			}else{
					// Clears the IDENTIFYHERO mode each day the kingdom is still in the game.
					ResetModes(Modes.IDENTIFYHERO);

					if (0 == castles.Count)
					{
							// Counts down only while no castle is held; AddCastle restarts it.
							--lost_town_days;
					}
			}

			// no payment for day1
			if(1 < Game.WorldInstance.CountDay())
    	{
        // Castles and heroes act before income is computed, and this whole block, income included,
        // is skipped on day 1.
        foreach (Castle castle in castles)
					  castle.ActionNewDay ();
        
				foreach (Heroes hero in heroes)
					  hero.ActionNewDay ();

        // funds day
        AddFundsResource (GetIncome(IncomeType.INCOME_ALL));
			}
		}
		
		/* action for current week */
		public void ActionNewWeek(){
			// DISABLEHIRES is reset every week, day 1 included.
			ResetModes (Modes.DISABLEHIRES);

			// skip new day
			if (1 < Game.WorldInstance.CountDay())
			{
				// Castle and hero weekly actions skip day 1, but the recruit refresh below runs
				// each week.
				foreach (Castle castle in castles)
					castle.ActionNewWeek ();

				foreach (Heroes hero in heroes)
        	hero.ActionNewWeek ();
			}

			// update recruits for every week
			UpdateRecruits();
		}
		
		/* action for current month */
		public void ActionNewMonth(){
			/* skip new day */
			if (1 < Game.WorldInstance.CountDay()){
					// Monthly castle and hero actions are likewise skipped on day 1.
					foreach (Castle castle in castles)
						castle.ActionNewMonth ();
					foreach (Heroes hero in heroes)
						hero.ActionNewMonth ();
			}
		}
		
		/* set visited */
		public void SetVisited (int index, Objects _object = Objects.NONE){
			// NONE objects and pairs already recorded are not added.
			if (!isVisited(index, _object) && _object != Objects.NONE)
				visit_object.Add (new IndexObject (index, _object));
		}

    /* count visited objects */
		public int CountVisitedObjects (Objects _object){
            // Counts entries of this type at any tile; since pairs are unique, this is the number
            // of distinct tiles of that type visited.
            int res = 0;

            foreach(IndexObject v in visit_object)
              if(v.second == _object)
			++res;

            return res;
        }

		/* is visited */
		public bool isVisited (Objects _object){
            // True if any tile holding this object type was visited, whatever its index.
            foreach(IndexObject obj in visit_object)
                if(_object == obj.second)
                    return true;
            return false;
        }

    /* is visited */
		public bool isVisited (Tiles tile ){
			// Uses the tile's index and the object it reports for argument true.
			return isVisited (tile.GetIndex(), tile.GetObject(true));
		}

    /* is visited */
		public bool isVisited (int index, Objects obj){
            // Both the index and the object type must match.
            foreach(IndexObject v in visit_object)
                if(obj == v.second && v.first == index)
                    return true;
            return false;
        }

    /* heroes may still move */
    public bool HeroesMayStillMove(){
            bool res = false;
			// Stops at the first hero that may still move.
			foreach (Heroes hero in heroes)
				if (hero.MayStillMove())
				{
					res = true;
					break;
				}
            return res;
        }

    /* get pointer recruits structure */
		public Recruits GetRecruits(){
			// && binds tighter than ||, so slot 1 is refilled when it has no hero ID, or when its
			// hero exists and is no longer free; it takes a free hero of this kingdom's race.
			if(recruits.GetID1() == HeroNames.UNKNOWN || recruits.GetHero1() != null && !recruits.GetHero1().isFreeman())
      {
				recruits.SetHero1(world.GetFreemanHeroes(GetRace()));
      }

      if(recruits.GetID2()  == HeroNames.UNKNOWN || recruits.GetHero2() != null && !recruits.GetHero2().isFreeman())
      {
				// Slot 2 takes a free hero of any race, under the same refill condition.
				recruits.SetHero2(world.GetFreemanHeroes(Race.NONE));
      }

			// check same hero
			if (recruits.GetID1 () == recruits.GetID2 ())
				world.UpdateRecruits (recruits);
      return recruits;
		}

    /* update recruits */
    public void UpdateRecruits(){
			// Unlike GetRecruits, both slots are refilled unconditionally; ActionNewWeek calls
			// this each week.
			recruits.SetHero1(world.GetFreemanHeroes(GetRace()));
      recruits.SetHero2(world.GetFreemanHeroes(Race.NONE));
			// The same ID in both slots is handed to world.UpdateRecruits.
			if (recruits.GetID1() == recruits.GetID2())
					world.UpdateRecruits(recruits);
		}

    /* kingdom post actions for condition LOSS */
    public void LossPostActions(){
    }

    /* redraw castle icon */
    public void RedrawCastleIcon(MonoBehaviour behavior, Vector2 pt){
			// Each castle redraws its own icon for the given behaviour and point.
			foreach(Castle castle in castles)
					castle.RedrawCastleIcon (behavior, pt);
		}
		
		/* castle redraw building */
		public void CastleRedrawBuilding(){
			foreach (Castle castle in castles){
				Vector2 pt = castle.GetCenter ();

				// The icon depends on castle or town status and on race; frame 0 of it becomes a
				// sprite at the castle centre on the castle level of the world view.
				IcnType castle_icn = Castle.GetICNBuilding (castle.isCastle () ? Building_t.BUILD_CASTLE : Building_t.BUILD_TENT, castle.GetRace ());
				Texture2DWithHeader sprite = Agg.GetICN (castle_icn, 0);
				Sprites.CreateSprite (sprite, pt, Sprites.CASTLE_LEVEL, TextureTarget.WorldView);
			}
		}

    /* get funds */
    public Funds GetFunds(){
			return resource;
		}
	}
}
