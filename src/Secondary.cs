/*
 * A secondary skill paired with its level, kept in the pair's first and second fields. The setters
 * fold out-of-range values into UNKNOWN or NONE, NextLevel steps the level up to EXPERT, and
 * isValid needs both a known skill and a level.
 */
namespace Heroes2
{
    public partial class Secondary : Pair<SecondarySkills, SkillLevel>
    {
        public Secondary()
        {
            first = SecondarySkills.UNKNOWN;
            second = SkillLevel.NONE;
        }

        /// <summary>
        /// Unlike SetSkill and SetLevel, this stores both values without range checks.
        /// </summary>
        public Secondary(SecondarySkills skill, SkillLevel level)
        {
            first = skill;
            second = level;
        }
        
        public void Reset()
        {
            first = SecondarySkills.UNKNOWN;
            second = SkillLevel.NONE;
        }
        
        public void Set(Secondary skill)
        {
            first = skill.first;
            second = skill.second;
        }
        
        public void SetSkill(SecondarySkills skill)
        {
            // Relies on the enum's numeric order: any value at or past COUNT becomes UNKNOWN.
            first = (skill < SecondarySkills.COUNT ? skill : SecondarySkills.UNKNOWN);
        }
        
        public void SetLevel(SkillLevel level)
        {
            // A level above EXPERT becomes NONE, not EXPERT.
            second = (level <= SkillLevel.EXPERT ? level : SkillLevel.NONE);
        }
        
        /// <summary>
        /// Steps NONE to BASIC, BASIC to ADVANCED and ADVANCED to EXPERT; EXPERT and any other
        /// value stay as they are.
        /// </summary>
        public void NextLevel()
        {
            switch (second)
            {
                case SkillLevel.NONE:
                    second = SkillLevel.BASIC;
                    break;
                case SkillLevel.BASIC:
                    second = SkillLevel.ADVANCED;
                    break;
                case SkillLevel.ADVANCED:
                    second = SkillLevel.EXPERT;
                    break;
                default:
                    break;
            }
        }
        
        public SkillLevel Level()
        {
            return second;
        }
        
        public SecondarySkills Skill()
        {
            return first;
        }
        
        public bool isLevel(SkillLevel level)
        {
            return level == second;
        }
        
        public bool isSkill(SecondarySkills skill)
        {
            return skill == first;
        }

        /// <summary>
        /// Both parts must be set: a known skill at NONE, or UNKNOWN at any level, is invalid, and
        /// SecSkills.AddSkill ignores it.
        /// </summary>
        public bool isValid()
        {
            return Skill() != SecondarySkills.UNKNOWN && Level() != SkillLevel.NONE;
        }

        /// <summary>
        /// Estates give 250 gold a day per level; any other skill gives its level, and no level
        /// gives 0.
        /// </summary>
        public int GetValues()
        {
            return Skill() == SecondarySkills.ESTATES ? 250 * (int)Level() : (int)Level();
        }
    }
}
