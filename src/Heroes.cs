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

        public bool HaveSpellBook() { throw new NotImplementedException(); }
        public void AppendSpellsToBook(SpellStorage spells, bool flag) { throw new NotImplementedException(); }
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

        public void PickupArtifact(ArtifactType art) { throw new NotImplementedException(); }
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
        public void Action(int index) { throw new NotImplementedException(); }

        public void ActionNewDay() { throw new NotImplementedException(); }
        public void ActionNewWeek() { throw new NotImplementedException(); }
        public void ActionNewMonth() { throw new NotImplementedException(); }
    }
}
