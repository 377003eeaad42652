using System;
using UnityEngine;
using UnityEngine.UI;
using Heroes2.Maps;
using Heroes2.Resource;
using Heroes2.Engine;

namespace Heroes2
{
    public class HeroBase : MapPosition
    {
        public HeroBase(Vector2 pt) : base(pt) { }

        SpellStorage spell_book = new SpellStorage();
        BagArtifacts bag_artifacts = new BagArtifacts();

        public BagArtifacts GetBagArtifacts() { return bag_artifacts; }

        /// <summary>
        /// The spell book is the MAGIC_BOOK artifact in the hero's bag.
        /// </summary>
        public bool HaveSpellBook() { return bag_artifacts.Count(ArtifactType.MAGIC_BOOK) > 0; }

        /// <summary>
        /// Without a spell book nothing is learnt; spells already in the book are skipped.
        /// </summary>
        public void AppendSpellsToBook(SpellStorage spells, bool flag)
        {
            if (HaveSpellBook())
                spell_book.Append(spells);
        }
    }

    /// <summary>
    /// A hero of the roster: free, or in a kingdom on the map.
    /// </summary>
    public class Heroes : HeroBase
    {
        HeroNames hid;
        Race race;
        Color color = Color.NONE;
        Objects save_maps_object = Objects.OBJ_ZERO;
        SecSkills secondary_skills = new SecSkills();
        Path path;
        // A day's walk: ten steps on open ground.
        const int MOVE_POINTS_DAY = 1000;
        int move_point = MOVE_POINTS_DAY;
        int sprite_index = 18;
        Vector2 patrol_center;
        GameObject sprite;

        public Heroes(HeroNames id, Race race) : base(new Vector2(-1, -1))
        {
            hid = id;
            this.race = race;
            path = new Path(this);
        }

        public int GetID() { return (int)hid; }

        public Race GetRace() { return race; }

        public Color GetColor() { return color; }

        public void SetColor(Color c) { color = c; }

        public Kingdom GetKingdom() { return Game.WorldInstance.GetKingdom(color); }

        /// <summary>
        /// A freeman belongs to no kingdom.
        /// </summary>
        public bool isFreeman() { return color == Color.NONE; }

        /// <summary>
        /// Leaves its kingdom and the map.
        /// </summary>
        public void SetFreeman(BattleResult result)
        {
            Kingdom kingdom = GetKingdom();
            if (kingdom != null)
                kingdom.RemoveHeroes(this);
            Tiles tile = GetIndex() < 0 ? null : Game.WorldInstance.GetTiles(GetIndex());
            if (tile != null && tile.GetHeroes() == this)
                tile.SetHeroes(null);
            color = Color.NONE;
            SetCenter(new Vector2(-1, -1));
        }

        /// <summary>
        /// Joins the castle's kingdom and stands at its center.
        /// </summary>
        public void Recruit(Castle castle)
        {
            color = castle.GetColor();
            GetKingdom().AddHeroes(this);
            SetCenter(castle.GetCenter());
            Game.WorldInstance.GetTiles(GetIndex()).SetHeroes(this);
        }

        public Objects GetMapsObject() { return save_maps_object; }

        public void SetMapsObject(Objects obj) { save_maps_object = obj; }

        public SkillLevel GetLevelSkill(SecondarySkills skill) { return secondary_skills.GetLevel(skill); }

        public int GetSecondaryValues(SecondarySkills skill) { return secondary_skills.GetValues(skill); }

        /// <summary>
        /// False when the bag refuses it: the bag is full, or it is a second spell book.
        /// </summary>
        public bool PickupArtifact(ArtifactType art) { return GetBagArtifacts().PushArtifact(art); }

        public Path GetPath() { return path; }

        /// <summary>
        /// Plans the route again to the same tile, as the map may have changed.
        /// </summary>
        public void RescanPath()
        {
            if (path.isValid())
                path.Calculate(path.GetDestinedIndex());
        }

        public void ShowPath(bool flag) { path.Show(flag); }

        public bool isEnableMove() { return IsMode((int)HeroMode.ENABLEMOVE); }

        public void SetMove(bool flag)
        {
            if (flag)
                SetMode((int)HeroMode.ENABLEMOVE);
            else
                ResetModes((int)HeroMode.ENABLEMOVE);
        }

        public bool isAction() { return IsMode((int)HeroMode.ACTION); }

        public void ResetAction() { ResetModes((int)HeroMode.ACTION); }

        public int GetMovePoints() { return move_point; }

        /// <summary>
        /// Awake, with the points for the next step of its route.
        /// </summary>
        public bool MayStillMove()
        {
            return !IsMode(Modes.SLEEPER) && path.isValid() && path[0].GetPenalty() <= move_point;
        }

        /// <summary>
        /// Walks the first step of the route; true when the step is done. The hero stops at the
        /// route's end, where it acts on an action object, or when its points run out.
        /// </summary>
        public bool Move(bool fast)
        {
            World world = Game.WorldInstance;

            if (!MayStillMove())
            {
                SetMove(false);
                return false;
            }

            Step st = path[0];
            path.RemoveAt(0);
            world.GetTiles(GetIndex()).SetHeroes(null);
            SetIndex(st.GetIndex());
            sprite_index = 9 * Path.DirectionOrder(st.GetDirection());
            move_point -= st.GetPenalty();

            Tiles tile = world.GetTiles(GetIndex());
            tile.SetHeroes(this);
            world.Map.ClearFog(GetIndex(), Game.Instance.GetViewDistance(Distance.VIEW_HEROES), color);
            // A step on its own tile is no walk.
            if (st.GetPenalty() > 0)
                Agg.PlayWalkSound(tile.GetGround());

            if (path.isValid())
            {
                if (!MayStillMove())
                    SetMove(false);
            }
            else
            {
                SetMove(false);
                int index = path.GetDestinedIndex();
                Tiles dst = world.GetTiles(index);
                Objects obj = index == GetIndex() ? save_maps_object : dst.GetObject();

                if (world.Map.isActionObject(obj, dst.isWater()))
                {
                    SetMode((int)HeroMode.ACTION);
                    Action(index);
                }
            }

            return true;
        }

        public void SetCenterPatrol(Vector2 pt) { patrol_center = pt; }

        /// <summary>
        /// Nine frames a direction, clockwise from the top (see Path.DirectionOrder).
        /// </summary>
        public int GetSpriteIndex() { return sprite_index; }

        /// <summary>
        /// Its MINIHERO sprite: a block of seven frames a colour, the race within it.
        /// </summary>
        public void Redraw(Vector2 pt, bool flag)
        {
            if (sprite != null)
                GameObject.Destroy(sprite);

            int race_index = (Race.KNGT <= race && race <= Race.NECR) ? race - Race.KNGT : 6;
            int color_index = 0;
            for (int c = (int)color; c > 1; c >>= 1)
                color_index++;
            sprite = Sprites.CreateSprite(Agg.GetICN(IcnType.MINIHERO, 7 * color_index + race_index), pt, Sprites.HERO_LEVEL, TextureTarget.WorldView);
        }

        public void PortraitRedraw(Image image, PortraitSize size)
        {
            Sprites.ApplyImage(image, Agg.GetICN(Agg.PORTxxxx(hid), 0).Texture);
        }

        /// <summary>
        /// The visit of the object at index, when a walk ends on it.
        /// </summary>
        public void Action(int index)
        {
            World world = Game.WorldInstance;
            Tiles tile = world.GetTiles(index);
            Objects obj = tile.GetObject(false);

            if (world.Map.isPickupObject(obj))
            {
                Artifact art = tile.QuantityArtifact();
                // An artifact the bag refuses stays on the map with the rest of the object.
                if (!art.isValid() || PickupArtifact(art.GetID()))
                {
                    GetKingdom().AddFundsResource(tile.QuantityFunds());
                    Agg.PlayPickupSound();
                    GetKingdom().SetVisited(index, obj);
                    tile.RemoveObjectSprite();
                    tile.QuantityReset();
                }
            }
            else if (world.Map.isCaptureObject(obj))
                tile.QuantitySetColor(GetColor());

            ListActions actions = world.GetListActions(index);
            if (actions != null)
                foreach (ActionSimple action in actions)
                    // A refused access stops the actions after it.
                    if (!action.Action(index, this) && action is ActionAccess)
                        break;
        }

        public void ActionNewDay() { move_point = MOVE_POINTS_DAY; }

        // Nothing of a hero's changes with the week or the month yet.
        public void ActionNewWeek() { }
        public void ActionNewMonth() { }
    }
}
