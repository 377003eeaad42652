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
        public Heroes(HeroNames id, Race race) : base(new Vector2(-1, -1)) { }

        public int GetID() { throw new NotImplementedException(); }
        public Color GetColor() { throw new NotImplementedException(); }
        public Kingdom GetKingdom() { throw new NotImplementedException(); }
        public bool isFreeman() { throw new NotImplementedException(); }
        public void SetFreeman(BattleResult result) { throw new NotImplementedException(); }
        public void Recruit(Castle castle) { throw new NotImplementedException(); }
        public Objects GetMapsObject() { throw new NotImplementedException(); }
        public void SetMapsObject(Objects obj) { throw new NotImplementedException(); }
        public SkillLevel GetLevelSkill(SecondarySkills skill) { throw new NotImplementedException(); }
        public int GetSecondaryValues(SecondarySkills skill) { throw new NotImplementedException(); }
        public BagArtifacts GetBagArtifacts() { throw new NotImplementedException(); }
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
        public void ActionNewDay() { throw new NotImplementedException(); }
        public void ActionNewWeek() { throw new NotImplementedException(); }
        public void ActionNewMonth() { throw new NotImplementedException(); }
    }
}
