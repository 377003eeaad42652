/*
 * Holds the state of one adventure-map cell and turns it into game rules and Unity sprites. Init
 * copies a map record's quantities, ground sprite and two lists of addons, and UpdatePassable
 * later folds object type, terrain, addon masks and neighbouring tiles into the tile_passable
 * direction mask that isPassable tests. The Quantity methods read and write the same quantity1,
 * quantity2 and quantity3 fields, whose meaning changes with the object returned by
 * GetObject(false). A hero standing on the tile is tracked through quantity3 together with the
 * object the hero stores when it steps on. Redraw builds the ground sprite, addon sprites and fog
 * overlay lazily, each only while its GameObject reference is null, so ClearTile and ClearFogTile
 * have to run before a changed tile can be drawn differently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Heroes2.Resource;
using Heroes2.Tools;
using Heroes2.Maps;
using Heroes2.GUI;
using UnityEngine.SceneManagement;
using Heroes2.Engine;
using TextureTarget = Heroes2.Engine.TextureTarget;

namespace Heroes2.Maps
{
    public partial class Tiles
    {
        /// <summary>
        /// Init fills the ground sprite and the addons straight from the MP2Tile record, not from
        /// tileIndex or the objectName and indexName fields below; the methods here work through
        /// quantity1, quantity2, quantity3 and generalObject.
        /// </summary>
        public short tileIndex;
        public int objectName1;
        public int indexName1;
        /// <summary>
        /// Its meaning depends on the object: resource type, artifact id, spell id, skill id,
        /// teleport type, owner colour for barriers and tents, a wood amount for flotsam, or the
        /// low byte of a monster count.
        /// </summary>
        public int quantity1;
        /// <summary>
        /// For objects read with QuantityVariant and QuantityExt it packs a variant above bit 3 and
        /// an extension in the low four bits; elsewhere it is an amount, with gold kept in
        /// hundreds, or the high byte of a monster count.
        /// </summary>
        public int quantity2;
        /// <summary>
        /// Zero when no hero is linked to the tile, otherwise the hero's id plus one, so hero id 0
        /// is stored as 1.
        /// </summary>
        public int quantity3;
        public int objectName2;
        public int indexName2;
        public int shape;
        /// <summary>
        /// Raw int behind TileObjectType; while a hero stands on the tile it holds OBJ_HEROES and
        /// the object underneath is kept by the hero.
        /// </summary>
        public int generalObject;
        public int uniqNumber1;
        public int uniqNumber2;

        /// <summary>
        /// Fog overlay made by RedrawFogs; it is created only while null and destroyed by
        /// ClearFogTile.
        /// </summary>
        GameObject _fogGameObject;

        /// <summary>
        /// Bit mask of allowed directions that isPassable tests against; UpdatePassable rebuilds
        /// it, and the code uses Direction.UNKNOWN as the empty mask and tests tile_passable &gt; 0
        /// for "still open".
        /// </summary>
        public Direction tile_passable = DirectionConst.DIRECTION_ALL;

        /// <summary>
        /// Bit mask of player colours for which the tile is still fogged; it starts at Color.ALL
        /// and ClearFog removes bits one colour at a time.
        /// </summary>
        public Color fog_colors = Color.ALL;

        /// <summary>
        /// Level-one addons are drawn under objects by RedrawBottom and are the list searched by
        /// the object lookups; level-two addons are drawn over them by RedrawTop.
        /// </summary>
        Addons addons_level1 = new Addons();
        Addons addons_level2 = new Addons();

        /// <summary>
        /// Ground sprite index and shape set by SetTile; the index also decides the ground type and
        /// whether the tile counts as water.
        /// </summary>
        int _shape;
        int _index;
        /// <summary>
        /// The tile's position in the map's index space, handed to the Map for points, neighbours
        /// and coast tests.
        /// </summary>
        int maps_index;
        /// <summary>
        /// Set by Init; GetCenter, the redraw methods, RedrawFogs and UpdatePassable query it, so
        /// they need Init to have run first.
        /// </summary>
        Map _map;

        public Tiles() { }


        /// <summary>
        /// Typed view over generalObject; the getter and setter only cast, so any int round-trips
        /// without checks.
        /// </summary>
        public Objects TileObjectType
        {
            get
            {
                return (Objects)generalObject;
            }

            set
            {
                generalObject = (int)value;
            }
        }

        /// <summary>
        /// Resets the tile from a map record: passability and fog go back to all, quantity3 is
        /// cleared so no hero stays linked, and both addon lists are emptied before the record's
        /// two addons are pushed, so calling Init again does not duplicate addons.
        /// </summary>
        public void Init(int index, MP2Tile mp2, Map map)
        {
            _map = map;
            tile_passable = DirectionConst.DIRECTION_ALL;
            fog_colors = Color.ALL;

            quantity1 = mp2.quantity1;
            quantity2 = mp2.quantity2;
            quantity3 = 0;
            this.SetTile(mp2.tileIndex, mp2.shape);
            this.SetIndex(index);
            addons_level1.Clear();
            addons_level2.Clear();
            AddonsPushLevel1(mp2);
            AddonsPushLevel2(mp2);
        }

        public bool isQuniq(int i)
        {
            return false;
        }

        /// <summary>
        /// Returns true as soon as one level-one addon reports a road for the given direction;
        /// level-two addons are not checked, and an empty list gives false.
        /// </summary>
        public bool isRoad(Direction type)
        {
            bool res = false;

            foreach(TilesAddon it in addons_level1) {
                res = it.isRoad(type);

                if(res) {
                    break;
                }
            }

            return res;
        }

        public bool isICN(int type)
        {
            return false;
        }

        public int GetIndex()
        {
            return maps_index;
        }

        /// <summary>
        /// Converts the tile index to a map point through the Map set by Init; the no-argument
        /// redraw methods use the same point.
        /// </summary>
        public Vector2 GetCenter() 
        {
            return _map.GetPoint(GetIndex());
        }

        /// <summary>
        /// With skip_hero true, the default, a hero tile reports OBJ_HEROES. With false it looks
        /// through the hero to the object the hero stored in SetHeroes; if quantity3 names no hero
        /// it still returns OBJ_HEROES.
        /// </summary>
        public Objects GetObject(bool skip_hero = true)
        {
            if(!skip_hero && TileObjectType == Objects.OBJ_HEROES) {
                Heroes hero = GetHeroes();

                if(hero != null)
                    return hero.GetMapsObject();
            }

            return TileObjectType;
        }

        /// <summary>
        /// Returns the uid of the first matching level-one addon, or 0 when FindObjectConst finds
        /// none or has no case for the object kind.
        /// </summary>
        public int GetObjectUID(Objects obj)
        {
            TilesAddon ta = FindObjectConst(obj);
            return ta != null ? ta.uniq : 0;
        }

        public int GetQuantity1()
        {
            return quantity1;
        }

        public int GetQuantity2()
        {
            return quantity2;
        }

        public Direction GetPassable()
        {
            return tile_passable;
        }

        /// <summary>
        /// Maps the ground sprite index to a terrain by consecutive ranges: 0-29 water, 30-91
        /// grass, 92-145 snow, 146-207 swamp, 208-261 lava, 262-320 desert, 321-360 dirt, 361-414
        /// wasteland and 415 up beach. For example sprite 150 fails the tests against 30, 92 and
        /// 146 and is below 208, so it is swamp.
        /// </summary>
        public GroundType GetGround()
        {
            int sprite = TileSpriteIndex();

            if(30 > sprite)
                return GroundType.WATER;

            if(92 > sprite)
                return GroundType.GRASS;

            if(146 > sprite)
                return GroundType.SNOW;

            if(208 > sprite)
                return GroundType.SWAMP;

            if(262 > sprite)
                return GroundType.LAVA;

            if(321 > sprite)
                return GroundType.DESERT;

            if(361 > sprite)
                return GroundType.DIRT;

            if(415 > sprite)
                return GroundType.WASTELAND;

            return GroundType.BEACH;
        }

        /// <summary>
        /// Uses the same bound of 30 as the water range in GetGround, so the two tests must change
        /// together.
        /// </summary>
        public bool isWater()
        {
            return 30 > TileSpriteIndex();
        }

        public int TileSpriteIndex()
        {
            return _index;
        }

        public int TileSpriteShape()
        {
            return _shape;
        }

        /// <summary>
        /// Fetches the ground texture for the stored sprite index and shape; RedrawTile calls this
        /// only when it creates the ground sprite.
        /// </summary>
        public Texture2D GetTileSurface()
        {
            return Til.GetTIL(TilType.GROUND32, TileSpriteIndex(), TileSpriteShape());
        }

        /// <summary>
        /// Checks in order: fog for the current player's colour unless skipfog, then the hero's
        /// ship or land mode against the tile's water, then whether the requested direction shares
        /// any bit with tile_passable. A null hero skips the second test; for example asking for
        /// TOP on a tile whose mask lacks TOP gives false.
        /// </summary>
        public bool isPassable(Heroes hero, Direction direct, bool skipfog)
        {
            if(!skipfog && this.isFog(Game.Instance.Setting.CurrentColor())) {
                return(false);
            }

            if(hero != null && !this.isPassable(hero, null)) {
                return(false);
            }

            return (direct & tile_passable) != Direction.UNKNOWN;
        }

        /// <summary>
        /// Returns the first level-one addon whose object code MP2.GetICNObject maps to the given
        /// ICN, or null.
        /// </summary>
        public TilesAddon FindAddonICN1(IcnType icn1)
        {
            foreach(TilesAddon addon in addons_level1) {
                if(MP2.GetICNObject((int)addon.@object) == icn1)
                    return addon;
            }

            return null;
        }

        public TilesAddon FindObject(Objects objs)
        {
            return FindObjectConst(objs);
        }

        /// <summary>
        /// Maps an object kind to a TilesAddon predicate and returns the first level-one addon that
        /// satisfies it. Several kinds share a predicate, so a treasure chest or ancient lamp
        /// search matches any addon isResource accepts, and all random-monster kinds use
        /// isRandomMonster. Level-two addons are never searched, and kinds without a case return
        /// null.
        /// </summary>
        public TilesAddon FindObjectConst(Objects objs)
        {
            TilesAddon ta = null;

            switch(objs) {
                case(Objects.OBJ_CAMPFIRE):
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                       return TilesAddon.isCampFire(x);
                    });
                    break;


                case Objects.OBJ_RESOURCE:
                case Objects.OBJ_TREASURECHEST:
                case Objects.OBJ_ANCIENTLAMP:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isResource(x);
                    });
                    break;

                case Objects.OBJ_RNDRESOURCE:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomResource(x);
                    });
                    break;

                case Objects.OBJ_FLOTSAM:
                case Objects.OBJ_SHIPWRECKSURVIROR:
                case Objects.OBJ_BOTTLE:
                case Objects.OBJ_WATERCHEST:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isWaterResource(x);
                    });
                    break;

                case Objects.OBJ_ARTIFACT:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isArtifact(x);
                    });
                    break;

                case Objects.OBJ_RNDARTIFACT:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomArtifact(x);
                    });
                    break;

                case Objects.OBJ_RNDARTIFACT1:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomArtifact1(x);
                    });
                    break;

                case Objects.OBJ_RNDARTIFACT2:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomArtifact2(x);
                    });
                    break;

                case Objects.OBJ_RNDARTIFACT3:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomArtifact3(x);
                    });
                    break;

                case Objects.OBJ_RNDULTIMATEARTIFACT:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isUltimateArtifact(x);
                    });
                    break;

                case Objects.OBJ_MONSTER:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isMonster(x);
                    });
                    break;

                case Objects.OBJ_WHIRLPOOL:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isWhirlPool(x);
                    });
                    break;

                case Objects.OBJ_STANDINGSTONES:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isStandingStone(x);
                    });
                    break;

                case Objects.OBJ_ARTESIANSPRING:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isArtesianSpring(x);
                    });
                    break;

                case Objects.OBJ_OASIS:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isOasis(x);
                    });
                    break;

                case Objects.OBJ_WATERINGHOLE:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isWateringHole(x);
                    });
                    break;

                case Objects.OBJ_MINES:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isMine(x);
                    });
                    break;

                case Objects.OBJ_JAIL:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isJail(x);
                    });
                    break;

                case Objects.OBJ_EVENT:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isEvent(x);
                    });
                    break;

                case Objects.OBJ_BOAT:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isBoat(x);
                    });
                    break;

                case Objects.OBJ_BARRIER:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isBarrier(x);
                    });
                    break;

                // A hero tile is matched by its mini-hero addon here, not through quantity3.
                case Objects.OBJ_HEROES:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isMiniHero(x);
                    });
                    break;

                case Objects.OBJ_CASTLE:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isCastle(x);
                    });
                    break;

                case Objects.OBJ_RNDCASTLE:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomCastle(x);
                    });
                    break;

                case Objects.OBJ_RNDMONSTER:
                case Objects.OBJ_RNDMONSTER1:
                case Objects.OBJ_RNDMONSTER2:
                case Objects.OBJ_RNDMONSTER3:
                case Objects.OBJ_RNDMONSTER4:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isRandomMonster(x);
                    });
                    break;

                case Objects.OBJ_SKELETON:
                    ta = addons_level1.find_if(delegate(TilesAddon x) {
                        return TilesAddon.isSkeleton(x);
                    });
                    break;

                default:
                    break;
            }

            return ta;
        }

        public void SetTile(int sprite_index, int shape)
        {
            _index = sprite_index;
            _shape = shape;
        }

        /// <summary>
        /// Changes only the type; quantities, addons and passability stay as they were, and
        /// UpdatePassable is not rerun.
        /// </summary>
        public void SetObject(Objects @object)
        {
            TileObjectType = @object;
        }

        public void SetIndex(int index)
        {
            this.maps_index = index;
        }

        /// <summary>
        /// Rebuilds tile_passable starting from all directions. Action objects take their whole
        /// mask from the Map; otherwise a series of rules only ever removes bits, each guarded by
        /// tile_passable &gt; 0 so a closed tile stays closed. It can also change the tiles above
        /// and to the left, so the result over a whole map depends on the order in which tiles are
        /// updated.
        /// </summary>
        public void UpdatePassable()
        {
            tile_passable = DirectionConst.DIRECTION_ALL;
            // The object under any hero is used, so a hero standing on an action object does not
            // hide it.
            Objects objType = GetObject(false);
            World world = Game.WorldInstance;
            // Empty, coast and event tiles are exempt from the coast and last-row rules below.
            bool void_skip = (Objects.OBJ_ZERO == objType || Objects.OBJ_COAST == objType || Objects.OBJ_EVENT == objType);

            // action object
            if(world.Map.isActionObject(objType, isWater())) {
                // None of the later rules apply to action objects, since they sit in the else
                // branch.
                tile_passable = world.Map.GetObjectDirect(objType);

            } else {
                // default odd
                if(TileObjectType != Objects.OBJ_HEROES &&
                    !isWater()) {
                    // The four flags record whether mountains or rocks, and forests or trees,
                    // appear among level-one and level-two addons; only presence matters, so each
                    // scan stops at the first hit.
                    bool mountains_tile = false;

                    foreach(TilesAddon it in this.addons_level1)
                        if(it.isMountsRocs()) {
                            mountains_tile = true;

                            break;
                        }

                    bool mountains_tile_lv2 = false;

                    foreach(TilesAddon it in this.addons_level2)
                        if(it.isMountsRocs()) {
                            mountains_tile_lv2 = true;

                            break;
                        }

                    bool tree_tile = false;

                    foreach(TilesAddon it in this.addons_level1)
                        if(it.isForestsTrees()) {
                            tree_tile = true;

                            break;
                        }

                    bool tree_tile_lv2 = false;

                    foreach(TilesAddon it in this.addons_level2)
                        if(it.isForestsTrees()) {
                            tree_tile_lv2 = true;

                            break;
                        }

                    // check shadow
                    int count_shadow = 0;

                    // Shadow addons are counted so that a coast tile holding nothing but shadows
                    // stays open.
                    foreach(TilesAddon it in this.addons_level1)
                        if(it.isShadow())
                            count_shadow++;

                    // A land tile touching the coast on any side closes fully when it has at least
                    // one non-shadow level-one addon; with no level-one addons both counts are
                    // zero and the rule does not fire.
                    if(tile_passable > 0 && !void_skip && _map.TileIsCoast(GetIndex(), Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.LEFT)
                            && addons_level1.Count != count_shadow)
                        tile_passable = Direction.UNKNOWN;

                    // loss passable
                    if(tile_passable > 0 && (objType == Objects.OBJ_MOUNTS || objType == Objects.OBJ_TREES) && mountains_tile && (mountains_tile_lv2 || tree_tile_lv2))
                        tile_passable = Direction.UNKNOWN;

                    // With the rule just above: a mountain or tree object closes when level one
                    // holds mountains or trees and level two also holds mountains or trees.
                    if(tile_passable > 0 && (objType == Objects.OBJ_MOUNTS || objType == Objects.OBJ_TREES) && tree_tile && (mountains_tile_lv2 || tree_tile_lv2))
                        tile_passable = Direction.UNKNOWN;

                    // A level-one OBJNTWBA addon closes the tile on the same level-two condition,
                    // whatever the object type.
                    if(tile_passable > 0 && FindAddonICN1(IcnType.OBJNTWBA) != null && (mountains_tile_lv2 || tree_tile_lv2)) {
                        tile_passable = Direction.UNKNOWN;
                    }

                    // reflect top: fix shadow
                    if(_map.isValidDirection(GetIndex(), Direction.TOP)) {
                        // The tile above is fetched through the world; if it is water, still open
                        // and lacks BOTTOM in its mask, it is closed entirely.
                        Tiles tile = world.GetTiles(_map.GetDirectionIndex(GetIndex(), Direction.TOP));

                        if(tile.isWater() && tile.tile_passable > 0 && (Direction.BOTTOM & tile.tile_passable) == 0)
                            tile.tile_passable = Direction.UNKNOWN;
                    }
                }

                // passable is bottom and not void, and accept, loss direct right
                if(tile_passable > 0 && !_map.isValidDirection(GetIndex(), Direction.BOTTOM) && !void_skip &&
                    !_map.isActionObject(objType, isWater())) {
                    // A tile on the last row, with no valid BOTTOM neighbour, closes unless it is
                    // empty, coast or an event, or the Map treats it as an action object.
                    tile_passable = Direction.UNKNOWN;
                }

                // addons passable overwrite
                foreach(TilesAddon addon in addons_level1) {
                    // Each level-one addon's own mask is ANDed in; a full mask ANDed with one
                    // lacking LEFT keeps every bit but LEFT. Once the result reaches zero the
                    // remaining addons are skipped.
                    if(tile_passable > 0) {
                        tile_passable &= TilesAddon.GetPassable(addon);
                    }
                }

                // passable is top
                if(_map.isValidDirection(GetIndex(), Direction.TOP)) {
                    // Looks for any level-one addon on the tile above that reports
                    // TopObjectDisable; the test below also needs both tiles to share water or
                    // land and this tile to have no top-row direction.
                    Tiles tile = world.GetTiles(_map.GetDirectionIndex(GetIndex(), Direction.TOP));
                    bool result = false;

                    foreach(TilesAddon it in tile.addons_level1)
                        if(it.TopObjectDisable()) {
                            result = true;

                            break;
                        }

                    if(isWater() == tile.isWater() && result && !_map.isActionObject(tile.GetObject(false), isWater()) &&
                        tile_passable > 0 && (tile_passable & DirectionConst.DIRECTION_TOP_ROW) == 0 &&
                        tile.tile_passable == Direction.UNKNOWN)
                        tile.tile_passable = Direction.UNKNOWN;
                }

                // passable is left
                if(_map.isValidDirection(GetIndex(), Direction.LEFT)) {
                    // Two exclusive cases. If this tile belongs to an object reaching into the
                    // tile above, lacks TOP_LEFT, and the left neighbour allows RIGHT, the
                    // neighbour loses RIGHT. Otherwise, if the neighbour is such an object, this
                    // tile lacks LEFT and the neighbour allows RIGHT, this tile loses CENTER.
                    Tiles tile = world.GetTiles(_map.GetDirectionIndex(GetIndex(), Direction.LEFT));

                    if(tile.tile_passable > 0 && isLongObject(Direction.TOP) && (Direction.TOP_LEFT & tile_passable) == 0 &&
                    (Direction.RIGHT & tile.tile_passable) != 0)
                        tile.tile_passable &= ~Direction.RIGHT;
                    else if(tile_passable > 0 && tile.isLongObject(Direction.TOP) &&
                         (Direction.LEFT & tile_passable) == 0 && (Direction.RIGHT & tile.tile_passable) != 0)
                        tile_passable &= ~Direction.CENTER;
                }
            }
        }

        // Actual sprites
        public GameObject TileSprite { get; private set; }

        /// <summary>
        /// Scans the 3x3 block of indices around tileIndex row by row, top row first, and returns
        /// the first castle the world reports at a tile holding a castle, a castle part or a hero.
        /// Rows are reached by adding or subtracting the map width, so for width 36 and index 100
        /// it checks 63-65, 99-101 and 135-137; with no castle it returns null.
        /// </summary>
        private Castle FindNearestCastle(int tileIndex)
        {
            Castle result = null;
            int mapWidth = Game.WorldInstance.w();

            for(int startY = -1 * mapWidth; startY < mapWidth * 2; startY += mapWidth) {
                for(int i = -1; i < 2; i++) {

                    var tile = Game.WorldInstance.GetTiles(tileIndex + i + startY);
                    Objects tileObject = tile.GetObject();
                    if(Objects.OBJN_CASTLE == tileObject || Objects.OBJ_CASTLE == tileObject || Objects.OBJ_HEROES == tileObject) {
                        result = Game.WorldInstance.GetCastle(tile.GetCenter());
                        if(result != null) {
                            return result;
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Destroys the ground sprite and every addon sprite on both levels and nulls the
        /// references, which lets the next Redraw rebuild them; addons without a sprite are skipped
        /// and the fog overlay is left alone.
        /// </summary>
        public void ClearTile()
        {
            if(TileSprite != null) {
                Debug.Log("Clearing tile " + TileSprite.name);
                // Deactivating first hides the object at once, since Unity's Destroy only takes
                // effect later in the frame.
                TileSprite.SetActive(false);
                GameObject.Destroy(TileSprite);
                TileSprite = null;
            }

            // Heroes, monsters and unknown objects have no addon sprite (RedrawAddon).
            foreach(TilesAddon item in addons_level1) {
                if(item.Sprite == null)
                    continue;
                item.Sprite.SetActive(false);
                Debug.Log("Clearing addon " + item.Sprite.name);
                GameObject.Destroy(item.Sprite);
                item.Sprite = null;
            }
            foreach(TilesAddon item in addons_level2) {
                if(item.Sprite == null)
                    continue;
                item.Sprite.SetActive(false);
                Debug.Log("Clearing addon " + item.Sprite.name);
                GameObject.Destroy(item.Sprite);
                item.Sprite = null;
            }
        }

        public void RedrawTile()
        {
            RedrawTile(_map.GetPoint(maps_index));
        }

        public void Redraw()
        {
            Redraw(_map.GetPoint(maps_index));
        }

        /// <summary>
        /// Draws ground, level-one addons, objects, level-two addons and then any hero on the tile.
        /// Each layer creates its sprite only when it is missing, so a second call adds nothing;
        /// the hero's own Redraw is called every time.
        /// </summary>
        public void Redraw(Vector2 point)
        {
            RedrawTile(point);
            RedrawBottom(point);
            RedrawObjects(point);
            RedrawTop(point, null);

            Heroes hero = GetHeroes();

            if(hero != null) {
                hero.Redraw(point, true);
            }
        }

        /// <summary>
        /// Creates the ground sprite once and attaches a double-click handler. The handler reads
        /// TileObjectType when clicked, not when created: castle tiles focus the nearest castle and
        /// load the CastleDialog scene, other tiles pass this tile's index to the game's left-click
        /// handling and then show the path.
        /// </summary>
        public void RedrawTile(Vector2 point)
        {
            // draw ground
            if(TileSprite == null) {
                Texture2D texture = GetTileSurface();
                TileSprite = Sprites.CreateSprite(texture, point, 1, Heroes2.Engine.TextureTarget.WorldView);

                HButton.Create(TileSprite, delegate {
                    Game game = Game.Instance;

                    if(TileObjectType == Objects.OBJN_CASTLE || TileObjectType == Objects.OBJ_CASTLE) {
                        var castle = FindNearestCastle(GetIndex());
                        Game.Instance.SetFocus(castle);
                        SceneManager.LoadScene("CastleDialog");
                    } else {
                        game.MouseCursorAreaClickLeft(this.maps_index);
                        game.World.Map.ShowPath();
                    }
                }, ButtonType.DoubleClick);

                // The point is appended to the sprite name so tiles can be told apart; ClearTile
                // logs this name.
                TileSprite.name = TileSprite.name + point;
            }
        }

        /// <summary>
        /// Draws every level-one addon at layer 5, that is 4 plus level 1.
        /// </summary>
        public void RedrawBottom(Vector2 mp, bool skip_objs = false)
        {
            foreach(TilesAddon it in this.addons_level1) {
                RedrawAddon(mp, it, "level_1_", 1);
            }
        }

        /// <summary>
        /// Creates an addon sprite once, while item.Sprite is null. The addon's object code picks
        /// the ICN and its index the frame; unknown, MINIHERO and MONS32 icons get no sprite, so
        /// those addons keep a null Sprite and are skipped again on each redraw. The layer is 4
        /// plus the level: 5 for level one, 6 for level two.
        /// </summary>
        void RedrawAddon(Vector2 mp, TilesAddon item, string id, int level)
        {
            if(item.Sprite == null) 
            {
                Objects obj = item.@object;
                int sprite_index = item.index;
                IcnType icn = MP2.GetICNObject((int)obj);
                if(icn != IcnType.UNKNOWN && icn != IcnType.MINIHERO && icn != IcnType.MONS32)
                {
                    Texture2DWithHeader texture = Agg.GetICN(icn, sprite_index);
                    // The texture name packs the ICN, position, frame, addon level and header
                    // offsets.
                    texture.Texture.name = id + string.Format("{0}_x:{1}_y:{2}_index:{3}_level:{4}_offsetX={5},offsetY={6}", icn, mp.x, mp.y, sprite_index, item.level, texture.Header.offsetX, texture.Header.offsetY);
                    item.Sprite = Sprites.CreateSprite(texture, mp, 4 + level, Heroes2.Engine.TextureTarget.WorldView);
                }
            }
        }

        /// <summary>
        /// Draws level-two addons, leaving out the one passed as skip, compared by reference; null
        /// skips none.
        /// </summary>
        public void RedrawTop(Vector2 mp, TilesAddon skip)
        {
            foreach(TilesAddon it in this.addons_level2) {
                if(skip != null && skip == it) {
                    continue;
                }

                RedrawAddon(mp, it, "level_2_", 2);
            }
        }

        /// <summary>
        /// Only boats get handling here, through RedrawBoat; other objects appear through their
        /// addon sprites.
        /// </summary>
        public void RedrawObjects(Vector2 dst)
        {

            Objects main_object = GetObject(true);

            if(main_object == Objects.OBJ_BOAT) {
                RedrawBoat(dst);
                return;
            }
        }

        /// <summary>
        /// Destroys the fog overlay so the next RedrawFogs can create one with a new shape.
        /// </summary>
        public void ClearFogTile()
        {
            if(this._fogGameObject != null) {
                this._fogGameObject.SetActive(false);
                GameObject.Destroy(_fogGameObject);
                _fogGameObject = null;
            }
        }

        /// <summary>
        /// Builds a mask of fogged neighbours plus CENTER for this tile's own fog, then picks a
        /// CLOF32 frame from an ordered chain of tests, with reflect choosing the mirrored shape.
        /// The first test that matches decides, so reordering changes which frame a pattern gets. A
        /// fully fogged ring, and any pattern no test matches, shows a plain frame chosen by index
        /// % 4. The overlay is created only while none exists.
        /// </summary>
        public void RedrawFogs(Color color, Vector2 mp)
        {
            Direction around = Direction.UNKNOWN;
            List<Direction> list = new List<Direction>();
            list.Add(Direction.TOP_LEFT);
            list.Add(Direction.TOP);
            list.Add(Direction.TOP_RIGHT);
            list.Add(Direction.RIGHT);
            list.Add(Direction.BOTTOM_RIGHT);
            list.Add(Direction.BOTTOM);
            list.Add(Direction.BOTTOM_LEFT);
            list.Add(Direction.LEFT);

            int index = GetIndex();

            foreach(Direction direction in list) {
                Tiles tile = _map.world.GetTiles(_map.GetDirectionIndex(index, direction));
                // A direction off the map edge counts as fogged.
                if(!_map.isValidDirection(index, direction) || tile != null && tile.isFog(color)) {
                    around |= direction;
                }
            }

            if(isFog(color)) {
                around |= Direction.CENTER;
            }

            // Everything fogged: with index 10, for example, this uses frame 10 % 4 = 2.
            if(around == DirectionConst.DIRECTION_ALL) {
                Texture2D fog = Til.GetTIL(TilType.CLOF32, GetIndex() % 4, 0);

                if(_fogGameObject == null)
                    _fogGameObject = Sprites.CreateSprite(fog, mp, Sprites.FOG_LEVEL, Heroes2.Engine.TextureTarget.WorldView, false);
            } else {
                int index_sprite = 0;
                bool reflect = false;

                // Example: if only this tile and its TOP neighbour are fogged, around is
                // TOP|CENTER; this test fails because TOP is set, and the next one picks frame 6
                // unflipped.
                if((around & Direction.CENTER) != 0 && (around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.LEFT)) == 0) {
                    index_sprite = 10;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.CENTER)) != 0 && (around & (Direction.RIGHT | Direction.BOTTOM | Direction.LEFT)) == 0) {
                    index_sprite = 6;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.BOTTOM | Direction.LEFT)) == 0) {
                    index_sprite = 7;
                    reflect = false;
                } else if((around & (Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM)) == 0) {
                    index_sprite = 7;
                    reflect = true;
                } else if((around & (Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.RIGHT | Direction.LEFT)) == 0) {
                    index_sprite = 8;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.RIGHT | Direction.LEFT)) == 0) {
                    index_sprite = 9;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.BOTTOM)) == 0) {
                    index_sprite = 29;
                    reflect = false;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 15;
                    reflect = false;
                } else if(around == (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 15;
                    reflect = true;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 22;
                    reflect = false;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 22;
                    reflect = true;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 16;
                    reflect = false;
                } else if(around == (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 16;
                    reflect = true;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 17;
                    reflect = false;
                } else if(around == (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 17;
                    reflect = true;
                } else if(around == (Direction.TOP | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 18;
                    reflect = false;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 23;
                    reflect = false;
                } else if(around == (Direction.TOP_LEFT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 13;
                    reflect = false;
                } else if(around == (Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.CENTER)) {
                    index_sprite = 13;
                    reflect = true;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) {
                    index_sprite = 14;
                    reflect = false;
                } else if(around == (Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.CENTER)) {
                    index_sprite = 14;
                    reflect = true;
                } else if((around & (Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT)) == 0) {
                    index_sprite = 11;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.TOP | Direction.LEFT)) == 0) {
                    index_sprite = 11;
                    reflect = true;
                } else if((around & (Direction.TOP_LEFT | Direction.TOP | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM)) == 0) {
                    index_sprite = 12;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.CENTER)) != 0 && (around & (Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT)) == 0) {
                    index_sprite = 12;
                    reflect = true;
                } else if((around & (Direction.TOP_LEFT | Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 19;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.BOTTOM_RIGHT | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 19;
                    reflect = true;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.TOP_RIGHT | Direction.BOTTOM_RIGHT)) == 0) {
                    index_sprite = 20;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.TOP_RIGHT | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 20;
                    reflect = true;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.TOP_RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 22;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.BOTTOM_RIGHT)) == 0) {
                    index_sprite = 24;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 24;
                    reflect = true;
                } else if((around & (Direction.TOP_LEFT | Direction.TOP | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.RIGHT | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 25;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.BOTTOM_RIGHT | Direction.LEFT)) == 0) {
                    index_sprite = 25;
                    reflect = true;
                } else if((around & (Direction.TOP | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) != 0 &&
                          (around & (Direction.TOP_LEFT | Direction.RIGHT)) == 0) {
                    index_sprite = 26;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.TOP_RIGHT | Direction.LEFT)) == 0) {
                    index_sprite = 26;
                    reflect = true;
                } else if((around & (Direction.TOP_LEFT | Direction.TOP | Direction.RIGHT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_RIGHT | Direction.BOTTOM)) == 0) {
                    index_sprite = 30;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.BOTTOM)) == 0) {
                    index_sprite = 30;
                    reflect = true;
                } else if((around & (Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 27;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.TOP | Direction.BOTTOM_RIGHT | Direction.LEFT)) == 0) {
                    index_sprite = 27;
                    reflect = true;
                } else if((around & (Direction.TOP | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM)) == 0) {
                    index_sprite = 28;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.CENTER)) != 0 && (around & (Direction.TOP_RIGHT |
                                                Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT)) == 0) {
                    index_sprite = 28;
                    reflect = true;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT |
                                                Direction.TOP_RIGHT | Direction.BOTTOM)) == 0) {
                    index_sprite = 31;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.RIGHT | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & (Direction.TOP_RIGHT |
                                                Direction.BOTTOM_RIGHT | Direction.LEFT)) == 0) {
                    index_sprite = 32;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP_LEFT | Direction.RIGHT |
                           Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 32;
                    reflect = true;
                } else if((around & (Direction.RIGHT | Direction.BOTTOM | Direction.LEFT | Direction.CENTER)) != 0 && (around & (Direction.TOP | Direction.BOTTOM_RIGHT |
                                                Direction.BOTTOM_LEFT)) == 0) {
                    index_sprite = 33;
                    reflect = false;
                } else if((around & (Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) != 0 &&
                          (around & Direction.TOP) == 0) {
                    // In these edge patterns the frame alternates with index parity: an odd index
                    // gives frame 0 and an even one frame 1.
                    index_sprite = GetIndex() % 2 != 0 ? 0 : 1;
                    reflect = false;
                } else if((around & (Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.LEFT | Direction.CENTER)) != 0 && (around & Direction.BOTTOM) == 0) {
                    index_sprite = GetIndex() % 2 != 0 ? 4 : 5;
                    reflect = false;
                } else if((around & (Direction.TOP_LEFT | Direction.TOP | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER)) != 0 && (around & Direction.RIGHT) == 0) {
                    index_sprite = GetIndex() % 2 != 0 ? 2 : 3;
                    reflect = false;
                } else if((around & (Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.CENTER)) != 0 && (around & Direction.LEFT) == 0) {
                    index_sprite = GetIndex() % 2 != 0 ? 2 : 3;
                    reflect = true;
                } else {
                    // No test matched: fall back to the plain fog frame.
                    Texture2D fogObj = Til.GetTIL(TilType.CLOF32, GetIndex() % 4, 0);

                    if(_fogGameObject == null)
                        _fogGameObject = Sprites.CreateSprite(fogObj, mp, Sprites.FOG_LEVEL, Heroes2.Engine.TextureTarget.WorldView, false);

                    return;
                }

                if(_fogGameObject == null)
                {
                    // reflect picks the shape mirrored left to right.
                    Texture2D fog = Til.GetTIL(TilType.CLOF32, index_sprite, reflect ? 1 : 0);
                    _fogGameObject = Sprites.CreateSprite(fog, mp, Sprites.FOG_LEVEL, Heroes2.Engine.TextureTarget.WorldView, false);
                }
            }
        }

        /// <summary>
        /// Adds the record's first-level object unless its code is 0 or its frame is 255 or more;
        /// addons from the tile record carry quantity 0, while MP2Addon records carry their
        /// quantityN.
        /// </summary>
        public void AddonsPushLevel1(MP2Tile mt)
        {
            if(mt.objectName1 != 0 && mt.indexName1 < 255) {
                TilesAddon ta = new TilesAddon(0, mt.uniqNumber1, (Objects)mt.objectName1, mt.indexName1);
                AddonsPushLevel1(ta);
            }
        }

        public void AddonsPushLevel1(MP2Addon mt)
        {
            if(mt.objectNameN1 != 0 && mt.indexNameN1 < 255) {
                TilesAddon ta = new TilesAddon(mt.quantityN, mt.uniqNumberN1, (Objects)mt.objectNameN1, mt.indexNameN1);
                AddonsPushLevel1(ta);
            }
        }

        /// <summary>
        /// Appends without checking for an existing addon with the same uid.
        /// </summary>
        public void AddonsPushLevel1(TilesAddon ta)
        {
            this.addons_level1.Add(ta);
        }

        /// <summary>
        /// The same filter applies to the tile record's second-level object.
        /// </summary>
        public void AddonsPushLevel2(MP2Tile mt)
        {
            if(mt.objectName2 != 0 && mt.indexName2 < 255) {
                TilesAddon ta = new TilesAddon(0, mt.uniqNumber2, (Objects)mt.objectName2, mt.indexName2);
                AddonsPushLevel2(ta);
            }
        }

        public void AddonsPushLevel2(TilesAddon addon)
        {
            this.addons_level2.Add(addon);
        }

        public void AddonsPushLevel2(MP2Addon mt)
        {
            if(mt.objectNameN2 != 0 && mt.indexNameN2 < 255) {
                TilesAddon ta = new TilesAddon(mt.quantityN, mt.uniqNumberN2, (Objects)mt.objectNameN2, mt.indexNameN2);
                AddonsPushLevel2(ta);
            }
        }

        /// <summary>
        /// Orders both lists by level modulo 4, lowest first, which is the order the redraw loops
        /// then walk. For example levels 5, 2 and 0 compare as 1, 2 and 0, so they end up ordered
        /// 0, 5, 2.
        /// </summary>
        public void AddonsSort()
        {
            if(addons_level1.Count != 0) {
                addons_level1.Sort(delegate (TilesAddon a, TilesAddon b) {
                    if(a.level % 4 < b.level % 4)
                        return(-1);
                    if(a.level % 4 == b.level % 4)
                        return(0);
                    return(1);
                });
            }

            if(addons_level2.Count != 0)
                addons_level2.Sort(delegate(TilesAddon a, TilesAddon b) {
                    if(a.level % 4 < b.level % 4)
                        return(-1);
                    if(a.level % 4 == b.level % 4)
                        return(0);
                    return(1);
                });
        }

        /// <summary>
        /// Passes the uid to both lists' Remove, skipping empty lists.
        /// </summary>
        public void Remove(int uniq)
        {
            if(addons_level1.Count > 0) {
                addons_level1.Remove(uniq);
            }
            if(addons_level2.Count > 0) {
                addons_level2.Remove(uniq);
            }
        }

        public void RemoveObjectSprite()
        {
            // The removal is deferred to the pending screen updates; the object is read now,
            // before QuantityReset clears it.
            Objects obj = GetObject(true);
            // The closure captures this tile and obj, so it reads the tile's other state at the
            // time the pending update runs.
            PendingScreenUpdates.PendingUpdate(x =>
            {
                Debug.LogWarning("Removing the object sprite");
                TilesAddon ta = null;

                switch(obj) {
                    case Objects.OBJ_TREASURECHEST:
                    case Objects.OBJ_CAMPFIRE:
                    case Objects.OBJ_ANCIENTLAMP:
                    case Objects.OBJ_FLOTSAM:
                    case Objects.OBJ_SHIPWRECKSURVIROR:
                    case Objects.OBJ_BOTTLE:
                    case Objects.OBJ_WATERCHEST:
                    case Objects.OBJ_RESOURCE:
                    case Objects.OBJ_ARTIFACT:
                        // Pickup kinds find their addon here so it can be removed by uid after the
                        // sprites are cleared.
                        ta = FindObject(obj);

                        break;

                    case Objects.OBJ_JAIL:
                        // Jail and barrier addons go with their sprite at once, and the tile is
                        // opened in every direction.
                        RemoveJailSprite();
                        tile_passable = DirectionConst.DIRECTION_ALL;

                        break;

                    case Objects.OBJ_BARRIER:
                        RemoveBarrierSprite();
                        tile_passable = DirectionConst.DIRECTION_ALL;

                        break;

                    default:
                        break;
                }

                // Every remaining sprite is destroyed too; the next Redraw recreates those whose
                // addons are still present.
                this.ClearTile();

                if(ta != null) {
                    World world = Game.WorldInstance;

                    // An addon with the same uid is also taken off the tile to the left, when one
                    // exists, before this tile's own copy is removed.
                    if(world.Map.isValidDirection(this.GetIndex(), Direction.LEFT)) {
                        world.GetTiles(world.Map.GetDirectionIndex(this.GetIndex(), Direction.LEFT)).Remove(ta.uniq);
                    }

                    Remove(ta.uniq);
                }
            });
        }

        /// <summary>
        /// True when any bit of color is still fogged, so passing several colours asks whether any
        /// of them sees fog.
        /// </summary>
        public bool isFog(Color color)
        {
            return (fog_colors & color) != 0;
        }

        /// <summary>
        /// Clears only the given colour bits; clearing one colour from Color.ALL leaves every other
        /// colour fogged.
        /// </summary>
        public void ClearFog(Color color)
        {
            fog_colors &= ~color;
        }

        /// <summary>
        /// Splits a mini-hero frame into colour and race: each run of seven frames is one colour
        /// from blue to purple, and the frame modulo 7 picks the race. For example frame 17 is
        /// below 21, so red, and 17 % 7 = 3 gives WRLK; frames 35 and up are all purple.
        /// </summary>
        public static Pair<Color, Race> ColorRaceFromHeroSprite(TilesAddon ta)
        {
            Pair<Color, Race> colorrace = new Pair<Color, Race>();

            if(7 > ta.index)
                colorrace.first = Color.BLUE;
            else if(14 > ta.index)
                colorrace.first = Color.GREEN;
            else if(21 > ta.index)
                colorrace.first = Color.RED;
            else if(28 > ta.index)
                colorrace.first = Color.YELLOW;
            else if(35 > ta.index)
                colorrace.first = Color.ORANGE;
            else
                colorrace.first = Color.PURPLE;

            switch(ta.index % 7) {
                case 0: colorrace.second = Race.KNGT;
                    break;

                case 1: colorrace.second = Race.BARB;
                    break;

                case 2: colorrace.second = Race.SORC;
                    break;

                case 3: colorrace.second = Race.WRLK;
                    break;

                case 4: colorrace.second = Race.WZRD;
                    break;

                case 5: colorrace.second = Race.NECR;
                    break;

                case 6: colorrace.second = Race.RAND;
                    break;
            }

            return colorrace;
        }

        public void QuantityUpdate()
        {
        }

        /// <summary>
        /// Artifact tiles with variant 4 or 5 give basic leadership or wisdom, a witch's hut gives
        /// the skill id in quantity1 at basic level, and anything else gives a default Secondary.
        /// </summary>
        public Secondary QuantitySkill()
        {
            switch (this.GetObject(false)) {
                case Objects.OBJ_ARTIFACT: {

                    switch (this.QuantityVariant()) {
                        case 4: {
                            return (new Secondary(SecondarySkills.LEADERSHIP, SkillLevel.BASIC));
                        }
                        case 5: {
                            return (new Secondary(SecondarySkills.WISDOM, SkillLevel.BASIC));
                        }
                        default: {
                            break;
                        }
                    }

                    break;
                }
                case Objects.OBJ_WITCHSHUT: {
                    return (new Secondary((SecondarySkills) (quantity1), SkillLevel.BASIC));
                }
                default: {
                    break;
                }
            }

            return (new Secondary());
        }

        /// <summary>
        /// Empties the tile's reward: both quantities go to zero, objects that can hold an artifact
        /// get ArtifactType.UNKNOWN written into quantity1, and pickup objects then turn into
        /// OBJ_ZERO.
        /// </summary>
        public void QuantityReset()
        {
            this.quantity1 = 0;
            this.quantity2 = 0;

            switch (GetObject(false)) {
                case Objects.OBJ_WATERCHEST:
                case Objects.OBJ_SKELETON:
                case Objects.OBJ_DAEMONCAVE:
                case Objects.OBJ_TREASURECHEST:
                case Objects.OBJ_GRAVEYARD:
                case Objects.OBJ_SHIPWRECK:
                case Objects.OBJ_ARTIFACT:
                case Objects.OBJ_WAGON:
                case Objects.OBJ_SHIPWRECKSURVIROR: {
                    QuantitySetArtifact(ArtifactType.UNKNOWN);
                    break;
                }
                default: {
                    break;
                }
            }

            // The pickup test reads TileObjectType, not the object under a hero; buildings keep
            // their type with zeroed quantities, while a collected pickup leaves the tile empty.
            if (Game.WorldInstance.Map.isPickupObject(this.TileObjectType)) {
                SetObject(Objects.OBJ_ZERO);
            }
        }

        /// <summary>
        /// Tells whether the object still has something to give: most pickups are always valid, the
        /// pyramid needs a valid spell, the listed buildings a nonzero quantity2, skeletons an
        /// artifact, wagons an artifact or an amount, and daemon caves a nonzero variant. Unlisted
        /// objects are invalid.
        /// </summary>
        public bool QuantityIsValid()
        {
            switch (this.GetObject(false)) {
                case Objects.OBJ_TREASURECHEST:
                case Objects.OBJ_CAMPFIRE:
                case Objects.OBJ_FLOTSAM:
                case Objects.OBJ_SHIPWRECKSURVIROR:
                case Objects.OBJ_ARTIFACT:
                case Objects.OBJ_WATERCHEST:
                case Objects.OBJ_RESOURCE:
                case Objects.OBJ_ABANDONEDMINE: {
                    return (true);
                }
                case Objects.OBJ_PYRAMID: {
                    return this.QuantitySpell().isValid();
                }
                case Objects.OBJ_GRAVEYARD:
                case Objects.OBJ_LEANTO:
                case Objects.OBJ_DERELICTSHIP:
                case Objects.OBJ_MAGICGARDEN:
                case Objects.OBJ_WINDMILL:
                case Objects.OBJ_WATERWHEEL:
                case Objects.OBJ_SHIPWRECK: {
                    return this.quantity2 != 0;
                }
                case Objects.OBJ_SKELETON: {
                    return this.QuantityArtifact().GetID() != ArtifactType.UNKNOWN;
                }
                case Objects.OBJ_WAGON: {
                    return QuantityArtifact().GetID() != ArtifactType.UNKNOWN || quantity2 != 0;
                }
                case Objects.OBJ_DAEMONCAVE: {
                    return QuantityVariant() != 0;
                }
                default: {
                    break;
                }
            }

            return false;
        }

        /// <summary>
        /// Barriers and traveller tents keep the colour in quantity1; every other object records it
        /// as a world capture on this tile's index, which is where QuantityColor reads it back.
        /// </summary>
        public void QuantitySetColor(Color col)
        {
            switch (GetObject(false)) {
                case Objects.OBJ_BARRIER:
                case Objects.OBJ_TRAVELLERTENT:
                    quantity1 = (int) col;
                    break;
                default:
                    Game.WorldInstance.CaptureObject(GetIndex(), col);
                    break;
            }
        }

        public int QuantityTeleportType()
        {
            return (quantity1);
        }

        /// <summary>
        /// quantity2 holds the variant above its low four bits and ext in them; for quantity2 =
        /// 0x35 (53) the variant is 3 and ext is 5.
        /// </summary>
        public int QuantityVariant()
        {
            return (quantity2 >> 4);
        }

        public int QuantityExt()
        {
            return (0x0F & quantity2);
        }

        public Color QuantityColor()
        {
            switch (GetObject(false)) {
                case Objects.OBJ_BARRIER:
                case Objects.OBJ_TRAVELLERTENT: {
                    return ((Color)(quantity1));
                }
                default: {
                    return (Game.WorldInstance.ColorCapturedObject(GetIndex()));
                }
            }
        }

        /// <summary>
        /// Artifact tiles give 2000, 2500 or 3000 for variants 1-3; resource-like objects give 100
        /// times quantity2 only when quantity1 is gold; chests, campfires and the like give 100
        /// times quantity2 regardless; daemon caves give 2500 for variants 2 and 4; shipwrecks give
        /// 1000, 2000 or 5000 by variant and 2000 otherwise. Everything else gives 0.
        /// </summary>
        public int QuantityGold()
        {
            switch (this.GetObject(false)) {
                case Objects.OBJ_ARTIFACT: {
                    switch (this.QuantityVariant()) {
                        case 1: {
                            return (2000);
                        }
                        case 2: {
                            return (2500);
                        }
                        case 3: {
                            return (3000);
                        }
                        default: {
                            break;
                        }
                    }

                    break;
                }
                case Objects.OBJ_MAGICGARDEN:
                case Objects.OBJ_WATERWHEEL:
                case Objects.OBJ_RESOURCE:
                case Objects.OBJ_TREEKNOWLEDGE: {
                    // A quantity1 of GOLD marks the stored resource as gold kept in hundreds; any
                    // other resource gives no gold here.
                    return this.quantity1 == (int)ResourceType.GOLD ? 100 * this.quantity2 : 0;
                }
                case Objects.OBJ_TREASURECHEST:
                case Objects.OBJ_CAMPFIRE:
                case Objects.OBJ_GRAVEYARD:
                case Objects.OBJ_FLOTSAM:
                case Objects.OBJ_DERELICTSHIP:
                case Objects.OBJ_WATERCHEST: {
                    return this.quantity2 * 100;
                }
                case Objects.OBJ_DAEMONCAVE: {

                    switch (this.QuantityVariant()) {
                        case 2:
                        case 4: {
                            return 2500;
                        }
                        default: {
                            break;
                        }
                    }

                    break;
                }
                case Objects.OBJ_SHIPWRECK: {
                    switch (this.QuantityVariant()) {
                        case 1: {
                            return 1000;
                        }
                        case 2: {
                            return 2000;
                        }
                        case 3: {
                            return 5000;
                        }
                        default: {
                            return 2000;
                        }
                    }
                }
                default: {
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Wagons hold an artifact only while quantity2 is zero; the listed treasure sites read the
        /// artifact id from quantity1, and any other object gives ArtifactType.UNKNOWN.
        /// </summary>
        public Artifact QuantityArtifact()
        {
            switch (GetObject(false)) {
                case Objects.OBJ_WAGON: {
                    return new Artifact(quantity2 != 0 ? ArtifactType.UNKNOWN : (ArtifactType) (quantity1));
                }
                case Objects.OBJ_WATERCHEST:
                case Objects.OBJ_SKELETON:
                case Objects.OBJ_DAEMONCAVE:
                case Objects.OBJ_TREASURECHEST:
                case Objects.OBJ_GRAVEYARD:
                case Objects.OBJ_SHIPWRECK:
                case Objects.OBJ_SHIPWRECKSURVIROR: {
                    return new Artifact((ArtifactType) (quantity1));
                }
                case Objects.OBJ_ARTIFACT: {
                    // Variant 15 marks a spell scroll; quantity1 then holds a spell id, read
                    // through QuantitySpell, not an artifact id.
                    if (QuantityVariant() == 15) {
                        Artifact art = new Artifact(ArtifactType.SPELL_SCROLL);
                        art.SetSpell(this.QuantitySpell().GetID());

                        return art;
                    }

                    return new Artifact((ArtifactType) (quantity1));
                }
                default: {
                    break;
                }
            }

            return new Artifact(ArtifactType.UNKNOWN);
        }

        /// <summary>
        /// Maps frames 0-6 to resource types; anything outside that range gives UNKNOWN.
        /// </summary>
        ResourceType FromIndexSprite2(int index)
        {
            switch (index) {
                case 0:
                    return ResourceType.WOOD;
                case 1:
                    return ResourceType.MERCURY;
                case 2:
                    return ResourceType.ORE;
                case 3:
                    return ResourceType.SULFUR;
                case 4:
                    return ResourceType.CRYSTAL;
                case 5:
                    return ResourceType.GEMS;
                case 6:
                    return ResourceType.GOLD;
                default:
                    break;
            }

            return ResourceType.UNKNOWN;
        }

        /// <summary>
        /// Artifact tiles: variant 1 is gold, variants 2 and 3 give 3 or 5 of the resource chosen
        /// by ext - 1, so ext 3 gives index 2, ore, and ext 0 gives index -1, UNKNOWN. Chests give
        /// gold and flotsam gives quantity1 of wood.
        /// </summary>
        public ResourceCount QuantityResourceCount()
        {
            switch (GetObject(false)) {
                case Objects.OBJ_ARTIFACT: {
                    switch (QuantityVariant()) {
                        case 1:
                            return (new ResourceCount(ResourceType.GOLD, QuantityGold()));
                        case 2:
                            return (new ResourceCount(FromIndexSprite2(QuantityExt() - 1), 3));
                        case 3:
                            return (new ResourceCount(FromIndexSprite2(QuantityExt() - 1), 5));
                        default:
                            break;
                    }

                    break;
                }
                case Objects.OBJ_WATERCHEST:
                case Objects.OBJ_TREASURECHEST: {
                    return (new ResourceCount(ResourceType.GOLD, QuantityGold()));
                }
                case Objects.OBJ_FLOTSAM: {
                    return (new ResourceCount(ResourceType.WOOD, quantity1));
                }
                default: {
                    break;
                }
            }

            // This fallback reads quantity1 as the resource type. The amount is the raw quantity2,
            // except gold, which is scaled back by QuantityGold.
            return (new ResourceCount((ResourceType) (quantity1), (quantity1 == (int)ResourceType.GOLD) ? QuantityGold() : quantity2));
        }

        /// <summary>
        /// Artifact variants 2 and 3 add their gold to the resource, campfires add gold to the
        /// resource named in quantity1, flotsam pairs gold with quantity1 wood, and the gold-only
        /// objects drop the resource; other objects return the resource count alone.
        /// </summary>
        public Funds QuantityFunds()
        {
            ResourceCount rc = this.QuantityResourceCount();
            switch (GetObject(false)) {
                case Objects.OBJ_ARTIFACT: {
                    switch (QuantityVariant()) {
                        case 1:
                            return (new Funds(rc));
                        case 2:
                        case 3:
                            return (new Funds(ResourceType.GOLD, QuantityGold()) + new Funds(rc));
                        default:
                            break;
                    }

                    break;
                }
                case Objects.OBJ_CAMPFIRE: {
                    return (new Funds(ResourceType.GOLD, QuantityGold()) + new Funds(rc));
                }
                case Objects.OBJ_FLOTSAM: {
                    return (new Funds(ResourceType.GOLD, QuantityGold()) + new Funds(ResourceType.WOOD, quantity1));
                }
                case Objects.OBJ_DAEMONCAVE:
                case Objects.OBJ_TREASURECHEST:
                case Objects.OBJ_GRAVEYARD:
                case Objects.OBJ_DERELICTSHIP:
                case Objects.OBJ_WATERCHEST:
                case Objects.OBJ_SHIPWRECK: {
                    return (new Funds(ResourceType.GOLD, QuantityGold()));
                }
                default: {
                    break;
                }
            }

            return (new Funds(rc));
        }

        /// <summary>
        /// Capturable objects take their troop from the world's capture record for this index;
        /// other objects build one from the monster addon and the packed count.
        /// </summary>
        public Troop QuantityTroop()
        {
            World world = Game.WorldInstance;

            return world.Map.isCaptureObject(GetObject(false)) ?
                   world.GetCapturedObject(this.GetIndex()).GetTroop() : new Troop(this.QuantityMonster(), this.MonsterCount());
        }

        /// <summary>
        /// Subtracts the one that SetHeroes added before asking the world; a tile not marked
        /// OBJ_HEROES returns null even if quantity3 is set.
        /// </summary>
        public Heroes GetHeroes()
        {
            if(TileObjectType == Objects.OBJ_HEROES && GetQuantity3() > 0) {
                return Game.Instance.World.GetHeroes(GetQuantity3() - 1);
            }

            return null;
        }

        /// <summary>
        /// Placing a hero first hands the tile's current object to the hero and only then marks the
        /// tile OBJ_HEROES; swapping the steps would store OBJ_HEROES in the hero. Passing null
        /// restores the object the hero kept, resets the hero's copy to OBJ_ZERO and clears
        /// quantity3.
        /// </summary>
        public void SetHeroes(Heroes hero)
        {
            if(hero != null) {
                hero.SetMapsObject(TileObjectType);
                SetQuantity3(hero.GetID() + 1);
                SetObject(Objects.OBJ_HEROES);
            } else {
                hero = GetHeroes();
                
                if(hero != null) {
                    SetObject(hero.GetMapsObject());
                    hero.SetMapsObject(Objects.OBJ_ZERO);
                } else {
                    SetObject(Objects.OBJ_ZERO);
                }

                SetQuantity3(0);
            }
        }

        public static void FixedPreload(Tiles tiles)
        {
        }

        /// <summary>
        /// True when some level-one addon, other than streams, roads and shadows, shares its uid
        /// with an addon on the neighbour in that direction: on the neighbour's level one, or on
        /// its level two unless the addon is a tree. An off-map direction gives false.
        /// </summary>
        public bool isLongObject(Direction direction)
        {
            if(Game.WorldInstance.Map.isValidDirection(GetIndex(), direction)) {
                Tiles tile = Game.WorldInstance.GetTiles(Game.WorldInstance.Map.GetDirectionIndex(GetIndex(), direction));

                foreach(TilesAddon it in addons_level1) {
                    // skip short object
                    if(Exclude4LongObject(it)) {
                        continue;
                    }

                    if(HaveLongObjectUniq(tile.addons_level1, it.uniq)
                            || (!TilesAddon.isTrees(it) && HaveLongObjectUniq(tile.addons_level2, it.uniq))) {
                        return (true);
                    }
                }
            }

            return (false);
        }

        /// <summary>
        /// Searches one level for the uid, ignoring the same stream, road and shadow addons.
        /// </summary>
        private bool HaveLongObjectUniq(Addons level, int uid)
        {
            foreach(TilesAddon it in level) {
                // skip short object
                if(this.Exclude4LongObject(it)) {
                    continue;
                }

                if(it.isUniq(uid)) {
                    return (true);
                }
            }

            return (false);
        }

        private bool Exclude4LongObject(TilesAddon ta)
        {
            return TilesAddon.isStream(ta) || TilesAddon.isRoad(ta) || TilesAddon.isShadow(ta);
        }

        public void RedrawBoat(Vector2 mp)
        {
        }

        /// <summary>
        /// Replaces the high bits and keeps ext: with quantity2 = 0x35 and variant 2, the mask
        /// leaves 0x05 and the OR gives 0x25.
        /// </summary>
        public void QuantitySetVariant(int variant)
        {
            quantity2 &= 0x0F;
            quantity2 |= variant << 4;
        }

        /// <summary>
        /// Keeps only bits 4-7, so anything above 0xFF is dropped, and masks ext to four bits; with
        /// 0x25 and ext 9 the result is 0x29.
        /// </summary>
        public void QuantitySetExt(int ext)
        {
            quantity2 &= 0xF0;
            quantity2 |= 0x0F & ext;
        }

        /// <summary>
        /// Only shrines, the pyramid and artifact tiles store a spell; other objects ignore the
        /// call.
        /// </summary>
        public void QuantitySetSpell(int spell)
        {
            switch (GetObject(false)) {
                case Objects.OBJ_SHRINE2:
                case Objects.OBJ_SHRINE3:
                case Objects.OBJ_PYRAMID:
                case Objects.OBJ_SHRINE1:
                case Objects.OBJ_ARTIFACT:
                    quantity1 = spell;
                    break;
                default:
                    break;
            }
        }

        public void QuantitySetArtifact(ArtifactType art)
        {
            quantity1 = (int) art;
        }

        /// <summary>
        /// Gold is stored in hundreds with integer division, so 2550 gold becomes 25 and reads back
        /// as 2500 through QuantityGold.
        /// </summary>
        public void QuantitySetResource(ResourceType res, int count)
        {
            quantity1 = (int)res;
            quantity2 = res == ResourceType.GOLD ? count / 100 : count;
        }

        public void QuantitySetTeleportType(int type)
        {
            quantity1 = type;
        }

        public int GetQuantity3()
        {
            return quantity3;
        }

        public void SetQuantity3(int quantity)
        {
            quantity3 = quantity;
        }

        /// <summary>
        /// A hero on foot keeps to land, one on a ship to water.
        /// </summary>
        public bool isPassable(Heroes hero, object arg2)
        {
            // Equality makes the test work both ways: a ship on land fails just as a walker on
            // water does.
            return hero.IsMode((int)HeroMode.SHIPMASTER) == isWater();
        }

        /// <summary>
        /// Puts the owner's flag on the site, replacing the old one: a FLAG32 addon on level two,
        /// frame 0-5 by colour from blue to purple, 6 for UNUSED.
        /// </summary>
        public void CaptureFlags32(Objects obj, Color col)
        {
            // The flag object code is used both to find the old flag and to build the new addon. A
            // colour whose value is 8 equals 1 << 3, so the loop stops at frame 3; the new addon
            // has uid 0 and no sprite until level two is redrawn.
            int flag = MP2.GetObjectCode(IcnType.FLAG32);
            RemoveAddonSprite(addons_level2, addons_level2.find_if(x => (int)x.@object == flag));
            int frame = 0;
            while (frame < 6 && (int)col != 1 << frame)
                frame++;
            AddonsPushLevel2(new TilesAddon(0, 0, (Objects)flag, frame));
        }

        public void RemoveJailSprite()
        {
            RemoveAddonSprite(addons_level1, FindObject(Objects.OBJ_JAIL));
        }

        public void RemoveBarrierSprite()
        {
            RemoveAddonSprite(addons_level1, FindObject(Objects.OBJ_BARRIER));
        }

        /// <summary>
        /// Null is ignored; otherwise the sprite is destroyed before the addon leaves the list.
        /// </summary>
        void RemoveAddonSprite(Addons level, TilesAddon ta)
        {
            if(ta == null)
                return;
            if(ta.Sprite != null)
                GameObject.Destroy(ta.Sprite);
            level.Remove(ta);
        }

        /// <summary>
        /// Shrines, pyramids and spell scrolls keep the spell id in quantity1, as QuantitySetSpell
        /// stores it; other objects hold no spell.
        /// </summary>
        public Spell QuantitySpell()
        {
            switch (GetObject(false)) {
                case Objects.OBJ_SHRINE1:
                case Objects.OBJ_SHRINE2:
                case Objects.OBJ_SHRINE3:
                case Objects.OBJ_PYRAMID:
                case Objects.OBJ_ARTIFACT:
                    return new Spell(quantity1);
                default:
                    return new Spell(0);
            }
        }

        /// <summary>
        /// The monster addon's frame is the monster's id.
        /// </summary>
        public Monster QuantityMonster()
        {
            // With no monster addon the monster is UNKNOWN.
            TilesAddon ta = FindObject(Objects.OBJ_MONSTER);
            return new Monster(ta != null ? (monster_t)ta.index : monster_t.UNKNOWN);
        }

        /// <summary>
        /// A monster tile keeps its count in the two quantity bytes, quantity1 the low one.
        /// </summary>
        public int MonsterCount()
        {
            // Shift binds tighter than OR, so quantity1 = 44 and quantity2 = 1 give 44 | 256 =
            // 300.
            return quantity1 | quantity2 << 8;
        }
    }
}
