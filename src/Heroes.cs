using System;
using UnityEngine;
using UnityEngine.UI;
using Heroes2.Maps;
using Heroes2.Resource;

namespace Heroes2
{
    public class HeroBase : MapPosition
    {
        public HeroBase(Vector2 pt) : base(pt) { }

        SpellStorage spell_book = new SpellStorage();

        /// <summary>
        /// The spell book is the MAGIC_BOOK artifact in the hero's bag.
        /// </summary>
        public bool HaveSpellBook() { return ((Heroes)this).GetBagArtifacts().Count(ArtifactType.MAGIC_BOOK) > 0; }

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
        BagArtifacts bag_artifacts = new BagArtifacts();

        public Heroes(HeroNames id, Race race) : base(new Vector2(-1, -1))
        {
            hid = id;
            this.race = race;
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

        public BagArtifacts GetBagArtifacts() { return bag_artifacts; }

        /// <summary>
        /// False when the bag refuses it: the bag is full, or it is a second spell book.
        /// </summary>
        public bool PickupArtifact(ArtifactType art) { return bag_artifacts.PushArtifact(art); }
        public Path GetPath() { throw new NotImplementedException(); }
        public void RescanPath() { throw new NotImplementedException(); }
        public void ShowPath(bool flag) { throw new NotImplementedException(); }
        public bool isEnableMove() { throw new NotImplementedException(); }
        public void SetMove(bool flag) { throw new NotImplementedException(); }
        public bool isAction() { throw new NotImplementedException(); }
        public void ResetAction() { throw new NotImplementedException(); }
        public bool MayStillMove() { throw new NotImplementedException(); }
        public bool Move(bool flag) { throw new NotImplementedException(); }
        public void SetCenterPatrol(Vector2 pt) { throw new NotImplementedException(); }
        public int GetSpriteIndex() { throw new NotImplementedException(); }
        public void Redraw(Vector2 pt, bool flag) { throw new NotImplementedException(); }
        public void PortraitRedraw(Image image, PortraitSize size) { throw new NotImplementedException(); }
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

        public void ActionNewDay() { throw new NotImplementedException(); }
        public void ActionNewWeek() { throw new NotImplementedException(); }
        public void ActionNewMonth() { throw new NotImplementedException(); }
    }
}
