/*
 * A hero's secondary skill list. Lookups scan for the first entry with a given skill id, and
 * AddSkill either updates an existing entry's level or appends a new entry, up to eight entries.
 */
using System.Collections.Generic;

namespace Heroes2
{
    public class SecSkills: List<Secondary>
    {
        public SecSkills()
        { }

        /// <summary>
        /// Matches by skill id only and ignores the argument's level; an absent skill gives NONE.
        /// </summary>
        public SkillLevel GetLevel(Secondary skill)
        {
            SkillLevel ret = SkillLevel.NONE;

            foreach (Secondary skill_ in this)
            {
                if (skill_.isSkill(skill.Skill()))
                {
                    ret = skill_.Level();
                    break;
                }
            }

            return ret;
        }

        public SkillLevel GetLevel(SecondarySkills skill)
        {
            SkillLevel ret = SkillLevel.NONE;

            foreach (Secondary skill_ in this)
            {
                if (skill_.isSkill(skill))
                {
                    ret = skill_.Level();
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the matching entry's GetValues, or 0 when the skill is absent.
        /// </summary>
        public int GetValues(Secondary skill)
        {
            var res = 0;

            foreach (Secondary skill_ in this)
            {
                if (skill_.isSkill(skill.Skill()))
                {
                   res = skill_.GetValues();
                   break;
                }
            }

            return res;
        }

        public int GetValues(SecondarySkills skill)
        {
            var res = 0;

            foreach (Secondary skill_ in this)
            {
                if (skill_.isSkill(skill))
                {
                    res = skill_.GetValues();
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Invalid skills are ignored. A skill already present takes the new level through
        /// SetLevel, even a lower one, and a new skill is stored as the very object passed in. When
        /// eight entries exist, a new skill is dropped without notice; e.g. adding a valid skill to
        /// a full list of eight other skills changes nothing.
        /// </summary>
        public void AddSkill(Secondary skill)
        {
            if (skill.isValid())
            {
                Secondary found = null;

                foreach (Secondary skill_ in this)
                {
                    if (skill_.isSkill(skill.Skill()))
                    {
                        found = skill_;
                        break;
                    }
                }

                if (found != null)
                    found.SetLevel(skill.Level());
                else if (Count < 8)
                    Add(skill);
            }
        }

        /// <summary>
        /// Returns the stored entry itself, or null, so a caller can change its level in place.
        /// </summary>
        public Secondary FindSkill(Secondary skill)
        {
            foreach (Secondary skill_ in this)
            {
                if (skill_.isSkill(skill.Skill()))
                {
                    return skill_;
                }
            }

            return null;
        }
    }
}
