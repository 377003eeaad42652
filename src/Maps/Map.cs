/*
 * Keeps one adventure map's tile list, castle list and world reference, and answers geometry and
 * object questions about that map. Tiles are stored row by row, so a linear index i sits at point
 * (i % width, i / width), and most queries convert between the two forms. The neighbour,
 * protection and coast checks build on GetDirectionIndex and isValidDirection, and the
 * object-category switches sort object kinds into behaviour groups. ClearFog updates fog data
 * right away but only queues a redraw. Draw later re-renders every tile and, through ShowPath, the
 * focused hero's path arrows.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using Heroes2;
using Heroes2.Engine;

namespace Heroes2.Maps
{
	public partial class Map
	{
		/// <summary>
		/// Map size fields; GetIndexFromAbsPoint uses _width, while most other index math here
		/// reads the size from the world's w() and h().
		/// </summary>
		protected MapSize _width;
		protected MapSize _height;
		protected string _path;
		protected int uniq;
		protected World _world;
		/// <summary>
		/// Tile i of this list is drawn at GetPoint(i) in Draw, so its order must match the
		/// row-by-row index layout.
		/// </summary>
		protected MapsTiles vec_tiles = new MapsTiles();
		protected AllCastles vec_castles = new AllCastles();
		public CapturedObjects map_captureobj = new CapturedObjects();
		
		/// <summary>
		/// Path-arrow sprites made by the last ShowPath call; the next call destroys them before it
		/// draws new ones.
		/// </summary>
		List<GameObject> _pathsRendered = new List<GameObject>();
		
		/// <summary>
		/// Only stores the path and world; the base Load does nothing, so no tile or castle data is
		/// read here.
		/// </summary>
		public Map(string path, World world)
		{
			_path = path;
			_world = world;
		}

		public AllCastles Vec_Castles
		{
			get
			{
				return vec_castles;
			}
		}

		public World world
		{
			get
			{
				return _world;
			}
		}

		/// <summary>
		/// Base version returns at once without loading anything.
		/// </summary>
		public virtual void Load()
		{
			return;
		}

		/// <summary>
		/// Rebuilds the object layout of a castle whose anchor is center. It first clears
		/// castle-type markers in a 5x5 block (dx -2..2, dy -3..1), then marks eight tiles as
		/// OBJN_CASTLE: three in the row above (dx -1..1) and five in the centre row (dx -2..2).
		/// Last, it overwrites the centre with OBJ_CASTLE.
		/// </summary>
		public void MinimizeAreaForCastle(Vector2 center)
		{
			// Remove objects
			for (int y = -3; y < 2; y++)
			{
				for (int x = -2; x < 3; x++)
				{
					Tiles tile = _world.GetTiles((int)center.x + x, (int)center.y + y);
					// Only random castle, random town and castle-part markers are removed; other
					// objects in the block stay.
					if (tile.GetObject(true) == Objects.OBJN_RNDCASTLE || tile.GetObject(true) == Objects.OBJN_RNDTOWN || tile.GetObject(true) == Objects.OBJN_CASTLE)
					{
						tile.SetObject(Objects.OBJ_ZERO);
					}
				}
			}
			
			// Add OBJN_CASTLE
			for (int y = -1; y < 1; y++)
			{
				for (int x = -2; x < 3; x++)
				{
					// Leaves the two outer corners of the upper row unmarked, so that row gets 3
					// tiles and the centre row gets 5.
					if (y == -1 && (x == -2 || x == 2))
					{
						continue;
					}
					
					Tiles t = _world.GetTiles((int)center.x + x, (int)center.y + y);
					t.SetObject(Objects.OBJN_CASTLE);
				}
			}
			
			// Add castle tiles
			Tiles target = _world.GetTiles((int)center.x, (int)center.y);
			// This runs after the loop that marked the centre as OBJN_CASTLE, so the centre ends
			// up as the castle tile itself.
			target.SetObject(Objects.OBJ_CASTLE);
		}

		/// <summary>
		/// Turns random-castle sprite addons around center into a concrete race's sprites. It
		/// gathers the 5x4 block dx -2..2, dy -2..+1, plus one extra tile three rows up when castle
		/// is true. It then edits only addons of type OBJ_RNDCASTLE on those tiles.
		/// </summary>
		public void UpdateRNDSpriteForCastle(Vector2 center, Race race, bool castle)
		{
			// Determine surrounding indexes
			MapsIndexes indexes = new MapsIndexes();
			if (castle)
			{
				// Negative coordinates give -1 from GetIndexFromAbsPoint, and the isValidAbsIndex
				// check below skips them.
				indexes.push_back(GetIndexFromAbsPoint(center.x, center.y - 3));
			}
			indexes.push_back(GetIndexFromAbsPoint(center.x - 2, center.y - 2));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 1, center.y - 2));
			indexes.push_back(GetIndexFromAbsPoint(center.x, center.y - 2));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 1, center.y - 2));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 2, center.y - 2));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 2, center.y - 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 1, center.y - 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x, center.y - 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 1, center.y - 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 2, center.y - 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 2, center.y));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 1, center.y));
			indexes.push_back(GetIndexFromAbsPoint(center.x, center.y));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 1, center.y));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 2, center.y));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 2, center.y + 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x - 1, center.y + 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x, center.y + 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 1, center.y + 1));
			indexes.push_back(GetIndexFromAbsPoint(center.x + 2, center.y + 1));
			
			// Check that target is a castle
			Tiles target = world.GetTiles((int)center.x, (int)center.y);
			
			// The index list is built first, but nothing changes unless the centre tile holds a
			// random town or random castle.
			switch (target.GetObject(true))
			{
			case Objects.OBJ_RNDTOWN:
			case Objects.OBJ_RNDCASTLE:
				break;
			default:
				return;
			}
			
			foreach (int index in indexes)
			{
				if (isValidAbsIndex(index))
				{
					TilesAddon addon = world.GetTiles(index).FindObject(Objects.OBJ_RNDCASTLE);
					
					// Each matching addon has its object id lowered by 12, and its sprite index
					// moved forward by 32 per race step.
					if (addon != null)
					{
						// Update.
						addon.@object -= 12;
						
						// Race offsets: KNGT 0, BARB 32, SORC 64, WRLK 96, WZRD 128, NECR 160; any
						// other race leaves the index unchanged.
						switch (race)
						{
						case Race.KNGT:
							break;
						case Race.BARB:
							addon.index += 32;
							break;
						case Race.SORC:
							addon.index += 64;
							break;
						case Race.WRLK:
							addon.index += 96;
							break;
						case Race.WZRD:
							addon.index += 128;
							break;
						case Race.NECR:
							addon.index += 160;
							break;
						}
					}
				}
			}
		}

		public Castle GetCastle(Vector2 center)
		{
			return vec_castles.Get(center);
		}
		
		/// <summary>
		/// Splits a linear index into column and row; with a width of 36, index 75 gives (3, 2).
		/// </summary>
		public Vector2 GetPoint(int index)
		{
			return new Vector2(index % _world.w(), index / _world.w());
		}

		public int GetIndexFromAbsPoint(Vector2 mp)
		{
			return GetIndexFromAbsPoint(mp.x, mp.y);
		}
		
		/// <summary>
		/// Inverse of GetPoint: y * _width + x, so (3, 2) with a width of 36 gives 75. Fractional
		/// coordinates are truncated only after the multiply.
		/// </summary>
		public int GetIndexFromAbsPoint(float x, float y)
		{
			// Negative coordinates return -1, which isValidAbsIndex rejects; coordinates past the
			// right or bottom edge are not checked here.
			if (x < 0 || y < 0)
				return -1;
			
			return (int)(y * (int)_width + x);
		}
		
		/// <summary>
		/// Only OBJ_MAGICWELL counts as day-life.
		/// </summary>
		public virtual bool isDayLife(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_MAGICWELL:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Object kinds that count as week-life; every other kind returns false.
		/// </summary>
		public virtual bool isWeekLife(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_ARCHERHOUSE:
			case Objects.OBJ_GOBLINHUT:
			case Objects.OBJ_DWARFCOTT:
			case Objects.OBJ_PEASANTHUT:
			case Objects.OBJ_DRAGONCITY:
			case Objects.OBJ_WATERWHEEL:
			case Objects.OBJ_WATCHTOWER:
			case Objects.OBJ_TREEHOUSE:
			case Objects.OBJ_TREECITY:
			case Objects.OBJ_RUINS:
			case Objects.OBJ_THATCHEDHUT:
			case Objects.OBJ_DESERTTENT:
			case Objects.OBJ_CASTLE:
			case Objects.OBJ_WAGONCAMP:
			case Objects.OBJ_WINDMILL:
			case Objects.OBJ_CITYDEAD:
			case Objects.OBJ_EXCAVATION:
			case Objects.OBJ_ARTESIANSPRING:
			case Objects.OBJ_TROLLBRIDGE:
			case Objects.OBJ_FIREALTAR:
			case Objects.OBJ_AIRALTAR:
			case Objects.OBJ_EARTHALTAR:
			case Objects.OBJ_WATERALTAR:
			case Objects.OBJ_STABLES:
			case Objects.OBJ_BARROWMOUNDS:
			case Objects.OBJ_COAST:
			case Objects.OBJ_HALFLINGHOLE:
			case Objects.OBJ_CAVE:
			case Objects.OBJ_MAGICGARDEN:
				return true;
			default:
				return false;
			}
		}
		
		/// <summary>
		/// Returns the up to eight direct neighbours of center, in the order DirectionConst.All()
		/// lists them. It gives an empty list for an invalid index and drops directions that would
		/// leave the map at an edge or corner.
		/// </summary>
		public MapsIndexes GetAroundIndexes(int center)
		{
			MapsIndexes indexes = new MapsIndexes();
			
			if (isValidAbsIndex(center))
			{
				Direction[] all = DirectionConst.All();
				
				foreach (Direction direct in all)
				{
					if (isValidDirection(center, direct))
					{
						indexes.Add(GetDirectionIndex(center, direct));
					}
				}
			}
			
			return indexes;
		}
		
		/// <summary>
		/// Collects every on-map tile within a square of radius dist around center, leaving out
		/// center itself. For dist 1 at a map corner, only 3 tiles remain.
		/// </summary>
		public MapsIndexes GetAroundIndexes(int center, int dist, bool sort)
		{
			MapsIndexes results = new MapsIndexes();
			
			Vector2 mp = GetPoint(center);
			
			// The square spans (2*dist + 1) tiles per side before clipping; isValidAbsPoint
			// discards tiles off the map.
			int minX = (int)mp.x - dist, maxX = (int)mp.x + dist;
			int minY = (int)mp.y - dist, maxY = (int)mp.y + dist;
			
			for(int x = minX; x <= maxX; x++)
			{
				for(int y = minY; y <= maxY; y++)
				{
					if (isValidAbsPoint(x, y))
					{
						if (x != mp.x || y != mp.y)
						{
							results.Add(GetIndexFromAbsPoint(x, y));
						}
					}
				}
			}
			
			// The optional sort orders tiles by Manhattan distance from center. List.Sort is not
			// stable, so tiles at equal distance may come in any order.
			if (sort)
			{
				results.Sort((a, b) => GetApproximateDistance(center, a).CompareTo(GetApproximateDistance(center, b)));
			}
			
			return results;
		}
		
		/// <summary>
		/// An index is valid when it lies in 0 .. w*h - 1.
		/// </summary>
		public bool isValidAbsIndex(int i)
		{
			return (0 <= i) && (i < world.w() * world.h());
		}
		
		/// <summary>
		/// Bounds check in point form: x must be in [0, w) and y in [0, h).
		/// </summary>
		public bool isValidAbsPoint(float x, float y)
		{
			return (0 <= x) && (world.w() > x) && (0 <= y) && (world.h() > y);
		}
		
		/// <summary>
		/// Clears fog for color in a diamond around index, then queues a full redraw. A scoute of 0
		/// or an invalid index returns before any fog changes or redraw.
		/// </summary>
		public void ClearFog(int index, int scoute, Color color)
		{
			if (scoute == 0 || !isValidAbsIndex(index))
				return;
			
			Vector2 mp = GetPoint(index);
			
			float yMin = mp.y - scoute;
			float yMax = mp.y + scoute;
			
			float xMin = mp.x - scoute;
			float xMax = mp.x + scoute;
			
			// Data update phase
			for (float y = yMin; y <= yMax; y++)
			{
				for (float x = xMin; x <= xMax; x++)
				{
					if (isValidAbsPoint(x, y))
					{
						// The reach is scoute + scoute/2 with integer division. For scoute 2 the
						// limit is 3, so offset (2,1) is cleared but corner (2,2) is not.
						if (scoute + scoute / 2 >= Math.Abs((x - mp.x)) + Math.Abs((y - mp.y)))
						{
							world.GetTiles(GetIndexFromAbsPoint(x, y)).ClearFog(color);
						}
					}
				}
			}
			
			// Redraw here
			PendingScreenUpdates.PendingUpdate((behaviour) => {
				// Runs later, when PendingScreenUpdates supplies a MonoBehaviour; the fog data is
				// already updated by then.
				Debug.Log("Redrawing the fog");
				
				Draw(behaviour, level_t.LEVEL_ALL);
				
				Debug.Log("Finished drawing the fog");
			});
		}
		
		/// <summary>
		/// Adds the row and column offsets with no bounds check, so callers must test
		/// isValidDirection first. With width 36, TOP_RIGHT from 37 gives 2; an unknown direction
		/// gives -1.
		/// </summary>
		public int GetDirectionIndex(int from, Direction vector)
		{
			switch (vector)
			{
			case Direction.TOP:
				return from - _world.w();
			case Direction.TOP_RIGHT:
				return from - _world.w() + 1;
			case Direction.RIGHT:
				return from + 1;
			case Direction.BOTTOM_RIGHT:
				return from + _world.w() + 1;
			case Direction.BOTTOM:
				return from + _world.w();
			case Direction.BOTTOM_LEFT:
				return from + _world.w() - 1;
			case Direction.LEFT:
				return from - 1;
			case Direction.TOP_LEFT:
				return from - _world.w() - 1;
			default:
				return -1;
			}
		}
		
		/// <summary>
		/// Checks that stepping from index from toward vector stays on the map.
		/// </summary>
		public bool isValidDirection(int from, Direction vector)
		{
			switch (vector)
			{
			case Direction.TOP:
				return from >= _world.w();
			case Direction.RIGHT:
				// RIGHT is blocked only in the last column, where from % w equals w - 1.
				return from % _world.w() < _world.w() - 1;
			case Direction.BOTTOM:
				// BOTTOM is blocked in the last row, whose indexes start at w*(h-1).
				return from < (_world.w() * (_world.h() - 1));
			case Direction.LEFT:
				return from % _world.w() > 0;
			case Direction.TOP_RIGHT:
				// Each diagonal is valid only when both of its straight parts are valid.
				return isValidDirection(from, Direction.TOP) && isValidDirection(from, Direction.RIGHT);
			case Direction.BOTTOM_RIGHT:
				return isValidDirection(from, Direction.BOTTOM) && isValidDirection(from, Direction.RIGHT);
			case Direction.BOTTOM_LEFT:
				return isValidDirection(from, Direction.BOTTOM) && isValidDirection(from, Direction.LEFT);
			case Direction.TOP_LEFT:
				return isValidDirection(from, Direction.TOP) && isValidDirection(from, Direction.LEFT);
			default:
				return false;
			}
		}
		
		/// <summary>
		/// Has no case that returns true, so every object kind returns false.
		/// </summary>
		public virtual bool isMonthLife(Objects obj)
		{
			switch (obj)
			{
			default:
				return false;
			}
		}
		
		/// <summary>
		/// Object kinds that count as battle-life; every other kind returns false.
		/// </summary>
		public virtual bool isBattleLife(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_FAERIERING:
			case Objects.OBJ_FOUNTAIN:
			case Objects.OBJ_GRAVEYARD:
			case Objects.OBJ_IDOL:
			case Objects.OBJ_TEMPLE:
			case Objects.OBJ_BUOY:
			case Objects.OBJ_OASIS:
			case Objects.OBJ_SHIPWRECK:
			case Objects.OBJ_PYRAMID:
			case Objects.OBJ_WATERINGHOLE:
			case Objects.OBJ_DERELICTSHIP:
			case Objects.OBJ_MERMAID:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Picks the water or ground list by the water flag; a kind such as OBJ_MONSTER appears in
		/// both lists.
		/// </summary>
		public virtual bool isActionObject(Objects obj, bool water)
		{
			if (water)
			{
				return isWaterObject(obj);
			}
			
			return isGroundObject(obj);
		}

		/// <summary>
		/// Scans the whole map (w*h tiles) and keeps the indexes whose top object equals objs cast
		/// to Objects.
		/// </summary>
		public MapsIndexes GetObjectsPositions(int objs)
		{
			MapsIndexes results = GetAllIndexes();
			return MapsIndexesFilteredObjects(results, objs);
		}
		

		/// <summary>
		/// Tests whether any neighbour of center that lies in filter and on the map is water.
		/// </summary>
		public bool TileIsCoast(int center, Direction filter)
		{
			Direction result = Direction.UNKNOWN;
			
			Direction[] all = DirectionConst.All();
			foreach (Direction direct in all)
			{
				// Only directions whose bits overlap filter are checked.
				if ((direct & filter) != 0)
				{
					if (isValidDirection(center, direct))
					{
						if (world.GetTiles(GetDirectionIndex(center, direct)).isWater())
						{
							result |= direct;
						}
					}
				}
			}
			
			// The water directions gathered by OR are masked with filter again before the test.
			return (result & filter) != 0;
		}

		/// <summary>
		/// Decides whether a guard at from reaches index. Both tiles must be the same land or water
		/// type, and each tile's passable mask must allow the step toward the other. If that fails,
		/// two diagonal cases are checked as well.
		/// </summary>
		public bool MapsTileIsUnderProtection(int from, int index, World world)
		{
			bool result = false;
			Tiles tilefrom = world.GetTiles(from);
			Tiles tileto = world.GetTiles(index);
			
			if (tilefrom.isWater() == tileto.isWater())
			{
				// Both sides must agree: the target must accept a move from from's direction, and
				// from must allow the move toward index.
				result = tileto.GetPassable().HasFlag(DirectionConst.Get(index, from)) &&
				tilefrom.GetPassable().HasFlag(DirectionConst.Get(from, index));
				
				// special cases
				if (!result)
				{
					// Special cases: a BOTTOM_LEFT or BOTTOM_RIGHT relation still counts when the
					// target passes LEFT or RIGHT and from passes TOP.
					if ((DirectionConst.Get(index, from) == Direction.BOTTOM_LEFT) &&
					    (tileto.GetPassable().HasFlag(Direction.LEFT)) &&
					    (tilefrom.GetPassable().HasFlag(Direction.TOP)))
					{
						result = true;
					}
					else if ((DirectionConst.Get(index, from) == Direction.BOTTOM_RIGHT) &&
					         (tileto.GetPassable().HasFlag(Direction.RIGHT)) &&
					         (tilefrom.GetPassable().HasFlag(Direction.TOP)))
					{
						result = true;
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Object kinds that count as water objects; boat and castle are listed explicitly but
		/// return false, the same as the default.
		/// </summary>
		public virtual bool isWaterObject(Objects obj)
		{
			switch(obj)
			{
			case Objects.OBJ_WHIRLPOOL:
			case Objects.OBJ_ARTIFACT:
			case Objects.OBJ_MAGELLANMAPS:
			case Objects.OBJ_FLOTSAM:
			case Objects.OBJ_DERELICTSHIP:
			case Objects.OBJ_SHIPWRECKSURVIROR:
			case Objects.OBJ_BOTTLE:
			case Objects.OBJ_WATERCHEST:
			case Objects.OBJ_BUOY:
			case Objects.OBJ_MONSTER:
			case Objects.OBJ_RESOURCE:
			case Objects.OBJ_SHIPWRECK:
			case Objects.OBJ_MERMAID:
			case Objects.OBJ_SIRENS:
			case Objects.OBJ_COAST:
			case Objects.OBJ_BARRIER:
				return true;
			case Objects.OBJ_BOAT:
			case Objects.OBJ_CASTLE:
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Adjacency test: true when DirectionConst.Get gives a direction inside DIRECTION_ALL for
		/// the two indexes.
		/// </summary>
		public bool IsNearTiles(int index1, int index2)
		{
			return (DirectionConst.DIRECTION_ALL & DirectionConst.Get(index1, index2)) != 0;
		}

		/// <summary>
		/// A tile holding a monster is protected by itself; otherwise it is protected when
		/// GetTilesUnderProtection finds any guarding neighbour.
		/// </summary>
		public bool TileIsUnderProtection(int center)
		{
			return (world.GetTiles(center).GetObject(true) == Objects.OBJ_MONSTER) ? true : GetTilesUnderProtection(center).Count > 0;
		}
		
		/// <summary>
		/// Lists the monster tiles that guard center. Adjacent monster tiles are kept only if
		/// MapsTileIsUnderProtection says the monster can reach center. The centre is added last
		/// when it holds a monster itself.
		/// </summary>
		public MapsIndexes GetTilesUnderProtection(int center)
		{
			MapsIndexes results = ScanAroundObject(center, Objects.OBJ_MONSTER);
			// Each candidate x is the monster's tile, passed as from, and center is the tile being
			// guarded.
			results.RemoveAll(x => !MapsTileIsUnderProtection(x, center, world));
			
			if (world.GetTiles(center).GetObject(true) == Objects.OBJ_MONSTER) {
				results.Add(center);
			}
			
			return results;
		}
		
		/// <summary>
		/// Neighbours of center whose top object equals obj.
		/// </summary>
		MapsIndexes ScanAroundObject(int center, Objects obj)
		{
			MapsIndexes results = GetAroundIndexes(center);
			return MapsIndexesFilteredObject(results, obj);
		}
		
		bool TileIsObjects(int index, Objects objs)
		{
			return objs == world.GetTiles(index).GetObject(true);
		}
		
		/// <summary>
		/// Filters the given list in place and returns that same list instance.
		/// </summary>
		MapsIndexes MapsIndexesFilteredObject(MapsIndexes results, Objects obj)
		{
			results.RemoveAll(x => !TileIsObjects(x, obj));
			return results;
		}

		/// <summary>
		/// Casts the int to Objects, so objs must hold a single object kind.
		/// </summary>
		MapsIndexes MapsIndexesFilteredObjects(MapsIndexes results, int objs)
		{
			return MapsIndexesFilteredObject(results, (Objects)objs);
		}

		/// <summary>
		/// Builds every index 0 .. w*h - 1 in order; its size grows with the full map area.
		/// </summary>
		MapsIndexes GetAllIndexes()
		{
			MapsIndexes results = new MapsIndexes();
			for (int index = 0; index < _world.w() * _world.h(); ++index)
				results.Add(index);
			return results;
		}
		
		/// <summary>
		/// Manhattan distance: for indexes at (3,2) and (0,0) the result is 3 + 2 = 5.
		/// </summary>
		public float GetApproximateDistance(int index1, int index2)
		{
			Vector2 mp = GetPoint(index1) - GetPoint(index2);
			return Math.Abs(mp.x) + Math.Abs(mp.y);
		}
		
		/// <summary>
		/// Object kinds that count as ground action objects; every other kind returns false.
		/// </summary>
		public virtual bool isGroundObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_ALCHEMYLAB:
			case Objects.OBJ_SIGN:
			case Objects.OBJ_SKELETON:
			case Objects.OBJ_DAEMONCAVE:
			case Objects.OBJ_TREASURECHEST:
			case Objects.OBJ_FAERIERING:
			case Objects.OBJ_CAMPFIRE:
			case Objects.OBJ_FOUNTAIN:
			case Objects.OBJ_GAZEBO:
			case Objects.OBJ_ANCIENTLAMP:
			case Objects.OBJ_GRAVEYARD:
			case Objects.OBJ_ARCHERHOUSE:
			case Objects.OBJ_GOBLINHUT:
			case Objects.OBJ_DWARFCOTT:
			case Objects.OBJ_PEASANTHUT:
			case Objects.OBJ_DRAGONCITY:
			case Objects.OBJ_LIGHTHOUSE:
			case Objects.OBJ_WATERWHEEL:
			case Objects.OBJ_MINES:
			case Objects.OBJ_MONSTER:
			case Objects.OBJ_OBELISK:
			case Objects.OBJ_OASIS:
			case Objects.OBJ_RESOURCE:
			case Objects.OBJ_SAWMILL:
			case Objects.OBJ_ORACLE:
			case Objects.OBJ_SHRINE1:
			case Objects.OBJ_SHIPWRECK:
			case Objects.OBJ_DESERTTENT:
			case Objects.OBJ_CASTLE:
			case Objects.OBJ_STONELIGHTS:
			case Objects.OBJ_WAGONCAMP:
			case Objects.OBJ_WINDMILL:
			case Objects.OBJ_ARTIFACT:
			case Objects.OBJ_BOAT:
			case Objects.OBJ_WATCHTOWER:
			case Objects.OBJ_TREEHOUSE:
			case Objects.OBJ_TREECITY:
			case Objects.OBJ_RUINS:
			case Objects.OBJ_FORT:
			case Objects.OBJ_TRADINGPOST:
			case Objects.OBJ_ABANDONEDMINE:
			case Objects.OBJ_THATCHEDHUT:
			case Objects.OBJ_STANDINGSTONES:
			case Objects.OBJ_IDOL:
			case Objects.OBJ_TREEKNOWLEDGE:
			case Objects.OBJ_DOCTORHUT:
			case Objects.OBJ_TEMPLE:
			case Objects.OBJ_HILLFORT:
			case Objects.OBJ_HALFLINGHOLE:
			case Objects.OBJ_MERCENARYCAMP:
			case Objects.OBJ_SHRINE2:
			case Objects.OBJ_SHRINE3:
			case Objects.OBJ_PYRAMID:
			case Objects.OBJ_CITYDEAD:
			case Objects.OBJ_EXCAVATION:
			case Objects.OBJ_SPHINX:
			case Objects.OBJ_WAGON:
			case Objects.OBJ_ARTESIANSPRING:
			case Objects.OBJ_TROLLBRIDGE:
			case Objects.OBJ_WATERINGHOLE:
			case Objects.OBJ_WITCHSHUT:
			case Objects.OBJ_XANADU:
			case Objects.OBJ_CAVE:
			case Objects.OBJ_LEANTO:
			case Objects.OBJ_MAGICWELL:
			case Objects.OBJ_MAGICGARDEN:
			case Objects.OBJ_OBSERVATIONTOWER:
			case Objects.OBJ_FREEMANFOUNDRY:
			case Objects.OBJ_HUTMAGI:
			case Objects.OBJ_EYEMAGI:
			case Objects.OBJ_ALCHEMYTOWER:
			case Objects.OBJ_STABLES:
			case Objects.OBJ_ARENA:
			case Objects.OBJ_BARROWMOUNDS:
			case Objects.OBJ_BARRIER:
			case Objects.OBJ_TRAVELLERTENT:
			case Objects.OBJ_JAIL:
			case Objects.OBJ_FIREALTAR:
			case Objects.OBJ_AIRALTAR:
			case Objects.OBJ_EARTHALTAR:
			case Objects.OBJ_WATERALTAR:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Listed kinds return true, and any other kind still returns true when isPickupObject
		/// accepts it.
		/// </summary>
		public virtual bool isQuantityObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_SKELETON:
			case Objects.OBJ_DAEMONCAVE:
			case Objects.OBJ_TREASURECHEST:
			case Objects.OBJ_CAMPFIRE:
			case Objects.OBJ_GRAVEYARD:
			case Objects.OBJ_LEANTO:
			case Objects.OBJ_FLOTSAM:
			case Objects.OBJ_DERELICTSHIP:
			case Objects.OBJ_SHIPWRECKSURVIROR:
			case Objects.OBJ_MAGICGARDEN:
			case Objects.OBJ_WINDMILL:
			case Objects.OBJ_ARTIFACT:
			case Objects.OBJ_WATERCHEST:
			case Objects.OBJ_WATERWHEEL:
			case Objects.OBJ_RESOURCE:
			case Objects.OBJ_SHIPWRECK:
			case Objects.OBJ_ABANDONEDMINE:
			case Objects.OBJ_PYRAMID:
			case Objects.OBJ_WAGON:
				return true;
			default:
				if (isPickupObject(obj)) return true;
				return false;
			}
		}

		/// <summary>
		/// Object kinds that count as capturable; every other kind returns false.
		/// </summary>
		public virtual bool isCaptureObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_LIGHTHOUSE:
			case Objects.OBJ_MINES:
			case Objects.OBJ_ALCHEMYLAB:
			case Objects.OBJ_SAWMILL:
			case Objects.OBJ_CASTLE:
			case Objects.OBJ_ABANDONEDMINE:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// The nine pickup kinds; isQuantityObject and isRemoveObject both reuse this list.
		/// </summary>
		public virtual bool isPickupObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_TREASURECHEST:
			case Objects.OBJ_CAMPFIRE:
			case Objects.OBJ_ANCIENTLAMP:
			case Objects.OBJ_FLOTSAM:
			case Objects.OBJ_SHIPWRECKSURVIROR:
			case Objects.OBJ_BOTTLE:
			case Objects.OBJ_WATERCHEST:
			case Objects.OBJ_RESOURCE:
			case Objects.OBJ_ARTIFACT:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Only stone lights and whirlpools count as move objects.
		/// </summary>
		public virtual bool isMoveObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_STONELIGHTS:
			case Objects.OBJ_WHIRLPOOL:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Gives a display name per resource; any resource kind not listed gets the plain "Mine".
		/// </summary>
		public string GetMinesName(ResourceType type)
		{
			switch (type)
			{
			case ResourceType.ORE:
				return "Ore Mine";
			case ResourceType.SULFUR:
				return "Sulfur Mine";
			case ResourceType.CRYSTAL:
				return "Crystal Mine";
			case ResourceType.GEMS:
				return "Gems Mine";
			case ResourceType.GOLD:
				return "Gold Mine";
			default:
				return "Mine";
			}
		}

		/// <summary>
		/// Monsters and barriers are removable, and pickup objects are removable through
		/// isPickupObject.
		/// </summary>
		public virtual bool isRemoveObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_MONSTER:
			case Objects.OBJ_BARRIER:
				return true;
			default:
				return isPickupObject(obj);
			}
		}

		/// <summary>
		/// Static and switch-only, so it can be called without a Map instance.
		/// </summary>
		public static bool isNeedStayFront(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_TREASURECHEST:
			case Objects.OBJ_CAMPFIRE:
			case Objects.OBJ_ANCIENTLAMP:
			case Objects.OBJ_WATERCHEST:
			case Objects.OBJ_BUOY:
			case Objects.OBJ_MONSTER:
			case Objects.OBJ_RESOURCE:
			case Objects.OBJ_FLOTSAM:
			case Objects.OBJ_SHIPWRECKSURVIROR:
			case Objects.OBJ_BOTTLE:
			case Objects.OBJ_ARTIFACT:
			case Objects.OBJ_BOAT:
			case Objects.OBJ_SHIPWRECK:
			case Objects.OBJ_HEROES:
			case Objects.OBJ_BARRIER:
			case Objects.OBJ_JAIL:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Only empty ground and coast count as clear.
		/// </summary>
		public virtual bool isClearGroundObject(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_ZERO:
			case Objects.OBJ_COAST:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Returns a direction mask for each object kind; barriers, jails and any unlisted kind get
		/// DIRECTION_ALL.
		/// </summary>
		public virtual Direction GetObjectDirect(Objects obj)
		{
			switch (obj)
			{
			case Objects.OBJ_BARRIER:
			case Objects.OBJ_JAIL:
				return DirectionConst.DIRECTION_ALL;

			// Shipwreck leaves out RIGHT from the lower set used for most buildings below.
			case Objects.OBJ_SHIPWRECK:
				return Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER;
				
			case Objects.OBJ_ALCHEMYLAB:
			case Objects.OBJ_SIGN:
			case Objects.OBJ_SKELETON:
			case Objects.OBJ_DAEMONCAVE:
			case Objects.OBJ_FAERIERING:
			case Objects.OBJ_FOUNTAIN:
			case Objects.OBJ_GAZEBO:
			case Objects.OBJ_GRAVEYARD:
			case Objects.OBJ_ARCHERHOUSE:
			case Objects.OBJ_GOBLINHUT:
			case Objects.OBJ_DWARFCOTT:
			case Objects.OBJ_PEASANTHUT:
			case Objects.OBJ_DRAGONCITY:
			case Objects.OBJ_LIGHTHOUSE:
			case Objects.OBJ_MINES:
			case Objects.OBJ_OBELISK:
			case Objects.OBJ_OASIS:
			case Objects.OBJ_SAWMILL:
			case Objects.OBJ_ORACLE:
			case Objects.OBJ_SHRINE1:
			case Objects.OBJ_DESERTTENT:
			case Objects.OBJ_STONELIGHTS:
			case Objects.OBJ_WAGONCAMP:
			case Objects.OBJ_WINDMILL:
			case Objects.OBJ_WATCHTOWER:
			case Objects.OBJ_TREEHOUSE:
			case Objects.OBJ_TREECITY:
			case Objects.OBJ_RUINS:
			case Objects.OBJ_FORT:
			case Objects.OBJ_TRADINGPOST:
			case Objects.OBJ_ABANDONEDMINE:
			case Objects.OBJ_THATCHEDHUT:
			case Objects.OBJ_STANDINGSTONES:
			case Objects.OBJ_IDOL:
			case Objects.OBJ_TREEKNOWLEDGE:
			case Objects.OBJ_DOCTORHUT:
			case Objects.OBJ_TEMPLE:
			case Objects.OBJ_HILLFORT:
			case Objects.OBJ_HALFLINGHOLE:
			case Objects.OBJ_MERCENARYCAMP:
			case Objects.OBJ_SHRINE2:
			case Objects.OBJ_SHRINE3:
			case Objects.OBJ_PYRAMID:
			case Objects.OBJ_CITYDEAD:
			case Objects.OBJ_EXCAVATION:
			case Objects.OBJ_SPHINX:
			case Objects.OBJ_WAGON:
			case Objects.OBJ_ARTESIANSPRING:
			case Objects.OBJ_TROLLBRIDGE:
			case Objects.OBJ_WATERINGHOLE:
			case Objects.OBJ_WITCHSHUT:
			case Objects.OBJ_XANADU:
			case Objects.OBJ_CAVE:
			case Objects.OBJ_LEANTO:
			case Objects.OBJ_DERELICTSHIP:
			case Objects.OBJ_MAGICWELL:
			case Objects.OBJ_MAGICGARDEN:
			case Objects.OBJ_OBSERVATIONTOWER:
			case Objects.OBJ_FREEMANFOUNDRY:
			case Objects.OBJ_MERMAID:
			case Objects.OBJ_SIRENS:
			case Objects.OBJ_HUTMAGI:
			case Objects.OBJ_EYEMAGI:
			case Objects.OBJ_ALCHEMYTOWER:
			case Objects.OBJ_STABLES:
			case Objects.OBJ_ARENA:
			case Objects.OBJ_BARROWMOUNDS:
			case Objects.OBJ_TRAVELLERTENT:
			case Objects.OBJ_FIREALTAR:
			case Objects.OBJ_AIRALTAR:
			case Objects.OBJ_EARTHALTAR:
			case Objects.OBJ_WATERALTAR:
				// Mask shared by most ground buildings: the centre, both sides and the three lower
				// directions.
				return Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER;
			case Objects.OBJ_WATERWHEEL:
				return Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.CENTER;
			case Objects.OBJ_MAGELLANMAPS:
				return Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER;
			// Castles get only BOTTOM and CENTER.
			case Objects.OBJ_CASTLE:
				return Direction.BOTTOM | Direction.CENTER;
			default:
				return DirectionConst.DIRECTION_ALL;
			}
		}
		
		/// <summary>
		/// Calls ClearTile on every tile in vec_tiles order.
		/// </summary>
		public void ResetDraw()
		{
			for(int index = 0; index < vec_tiles.Count; index++)
			{
				vec_tiles[index].ClearTile();
			}
		}

		/// <summary>
		/// Redraws the whole map and always returns true; flag is not read in this body.
		/// </summary>
		public bool Draw(MonoBehaviour behavior, level_t flag)
		{
			// Path arrows are rebuilt before the tiles are drawn.
			ShowPath();
			
			Tiles tile = null;

			Vector2 point;
			
			// A single friend color is used to decide fog for every tile in the loop below.
			Color friendColor = Game.Instance.players.FriendColors();
				
			for (int i = 0; i < vec_tiles.Count; ++i)
			{
				tile = vec_tiles[i];
				
				// Position
				point = GetPoint(i);
				// Each tile is redrawn at the point its list position maps to.
				tile.Redraw(point);

				// Fogged tiles get fog sprites; other tiles have their fog layer cleared, so fog
				// that ClearFog lifted disappears here.
				if (tile.isFog(friendColor))
				{
					tile.RedrawFogs(friendColor, point);
				}
				else
				{
					tile.ClearFogTile();
				}
			}
			
			return true;
		}

        /// <summary>
        /// Returns null when there is no current player; otherwise returns the heroes held by that
        /// player's focus.
        /// </summary>
        Heroes GetFocusHeroes()
        {
            Player player = Game.Instance.players.GetCurrent();

            // GetFocus() is used without a null check once a player exists.
            return (player != null) ? player.GetFocus().GetHeroes() : null;
        }

        /// <summary>
        /// Destroys the previous arrow sprites, then draws one arrow per step of the focused hero's
        /// path, but only when the path is marked to show.
        /// </summary>
        public void ShowPath()
        {
			// DestroyImmediate removes the sprites in this same call, and the list is cleared so
			// the next call does not destroy them twice.
			foreach(GameObject sprite in _pathsRendered) {
				GameObject.DestroyImmediate(sprite);
			}
			_pathsRendered.Clear();
			
            Heroes hero = GetFocusHeroes();

            if (hero != null)
            {
                Path path = hero.GetPath();

                if (path.isShow())
                {
                    // Steps the hero can take now; arrows past this count are drawn differently.
                    int allow_step = path.GetAllowStep();

                    // draw arrow
                    for (int it = 0, end = path.Count; it < end; ++it)
                    {
                        Step st = path[it];
                        int index = st.GetIndex();

                        Vector2 pt = GetPoint(index);
                        // The counter is decremented before the test. With allow_step 2, steps 0
                        // and 1 stay normal and step 2 onward gets the ADVBWIN icon and gray tint.
                        allow_step--;

                        // The final step always uses sprite 0. Other steps pick a sprite from
                        // their direction, the next step's direction and the ground penalty with
                        // the hero's pathfinding level.
                        int index_sprite = (it == end - 1) ? 0 : path.GetIndexSprite(st.GetDirection(), path[it + 1].GetDirection(), Ground.GetPenalty(index, Direction.CENTER, hero.GetLevelSkill(SecondarySkills.PATHFINDING)));
                        Tools.Texture2DWithHeader arrow = Agg.GetICN((0 > allow_step) ? IcnType.ADVBWIN : IcnType.HSBTNS, index_sprite);
                        GameObject sprite = Sprites.CreateSprite(arrow, pt, 6, TextureTarget.WorldView);

                        // Steps beyond reach are also tinted gray on the sprite's child renderer.
                        if (0 > allow_step)
                        {
                            SpriteRenderer spriteRenderer = sprite.GetComponentInChildren<SpriteRenderer>();
                            spriteRenderer.color = UnityEngine.Color.gray;
						}
						
						// Kept so the next ShowPath call can destroy this sprite.
						_pathsRendered.Add(sprite);
					}
				}
			}
		}
	}
}
