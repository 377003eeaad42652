/*
 * Keeps a table from tile index to captured object and its owning color, and answers queries over
 * it: lookups and updates per index, counts by object and color, mine counts by resource, and fog
 * clearing around owned scouting objects. Set and SetColor only change entries that already exist.
 * ResetColor writes the changed owner back to the tile's capture flags, so the tile and this table
 * stay in step.
 */
using System;
using System.Collections.Generic;
using Heroes2.Maps;

namespace Heroes2
{
    public class CapturedObjects : Dictionary<int, CapturedObject>
    {
        public CapturedObjects() { }

        /// <summary>
        /// Does nothing when index has no entry, because Get returns null instead of throwing.
        /// </summary>
        public void Set(int index, Objects obj, Color color)
        {
            CapturedObject objcapt = Get(index);
            if (null != objcapt)
                objcapt.Set(obj, color);
        }

        public void SetColor(int index, Color color)
        {
            CapturedObject objcapt = Get(index);
            if (null != objcapt)
                objcapt.SetColor(color);
        }

        public void ClearFog(Color colors)
        {
            foreach (var item in this)
            {
                Objects obj = item.Value.GetObject();
                Color col = item.Value.GetColor();

                // colors is a bit mask, so one call can clear fog for several players; an entry
                // qualifies if its owner shares any bit with the mask.
                if ((colors & col) != 0)
                {
                    // Mines, alchemy labs and sawmills reveal a radius of 2 and lighthouses a
                    // radius of 4; any other captured object keeps 0 and is skipped.
                    int scouting = 0;
                    switch (obj)
                    {
                        case Objects.OBJ_MINES:
                        case Objects.OBJ_ALCHEMYLAB:
                        case Objects.OBJ_SAWMILL:
                            scouting = 2; break;
                        case Objects.OBJ_LIGHTHOUSE:
                            scouting = 4; break;
                        default:
                            break;
                    }

                    if (0 != scouting)
                        Game.WorldInstance.Map.ClearFog(item.Key, scouting, colors);
                }
            }
        }

        public void ResetColor(Color color)
        {
            World world = Game.WorldInstance;
            foreach (var item in this)
            {
                ObjectColor objcol = item.Value.objcol;

                if (objcol.isColor(color))
                {
                    // Only the owner half of the pair becomes UNUSED; the object type stays
                    // recorded, and the tile flags are then rewritten with the new owner.
                    objcol.second = Color.UNUSED;

                    world.GetTiles(item.Key).CaptureFlags32(objcol.first, objcol.second);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown index, which Set and SetColor rely on.
        /// </summary>
        public CapturedObject Get(int index)
        {
            return ContainsKey(index) ? this[index] : null;
        }

        /// <summary>
        /// Matches both type and color exactly through ObjectColor.Equals, so a color mask with
        /// several bits counts only entries whose owner is exactly that mask.
        /// </summary>
        public int GetCount(Objects obj, Color col)
        {
            int count = 0;
            ObjectColor objcol = new ObjectColor(obj, col);
            foreach (var item in this)
                if (objcol.Equals(item.Value.objcol)) ++count;

            return count;
        }

        public int GetCountMines(ResourceType type, Color col)
        {
            int count = 0;
            ObjectColor objcol = new ObjectColor(Objects.OBJ_MINES, col);
            // Entries recorded as OBJ_HEROES with this color also count, as long as their tile
            // still holds a mine addon.
            ObjectColor objcol2 = new ObjectColor(Objects.OBJ_HEROES, col);
            World world = Game.WorldInstance;

            foreach (var item in this)
            {
                ObjectColor mcol = item.Value.objcol;

                if (objcol.Equals(mcol) || objcol2.Equals(mcol))
                {
                    TilesAddon tilesAddon = world.GetTiles(item.Key).FindObject(Objects.OBJ_MINES);

                    if (null != tilesAddon)
                    {
                        // The mine addon's index selects its resource: 0 ore, 1 sulfur, 2 crystal,
                        // 3 gems, 4 gold. For example, type GEMS counts only tiles whose addon
                        // index is 3; any other index counts nothing.
                        if (0 == tilesAddon.index &&  ResourceType.ORE == type) ++count;
                        else
                        if (1 == tilesAddon.index &&  ResourceType.SULFUR == type) ++count;
                        else
                        if (2 == tilesAddon.index &&  ResourceType.CRYSTAL == type) ++count;
                        else
                        if (3 == tilesAddon.index &&  ResourceType.GEMS == type) ++count; 
                        else
                        if (4 == tilesAddon.index &&  ResourceType.GOLD == type) ++count;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Unlike Get, this indexes the dictionary directly, so an index with no entry throws
        /// KeyNotFoundException.
        /// </summary>
        public Color GetColor(int index)
        {
            return this[index].GetColor();
        }
    }
}
