/*
 * Holds a hero's artifacts as a list capped at 14 entries. New artifacts come in through
 * PushArtifact, which checks validity, the cap and a duplicate magic book, and puts a magic book
 * at the front. MakeBattleGarb swaps three pieces for one combined artifact. A static table gives
 * the gold an object yields in place of an artifact.
 */
using System.Collections.Generic;
using Heroes2.Maps;
using UnityEngine;

namespace Heroes2.Resource
{
    public class BagArtifacts : List<Artifact>
    {
        /// <summary>
        /// Counts matching entries by a linear scan. It is declared new because it shadows the
        /// list's Count property, which is why the size checks below use base.Count.
        /// </summary>
        public new int Count(ArtifactType type)
        {
            var count = 0;

            foreach (var artifact in this)
            {
                if (artifact.GetID() == type)
                {
                    count++;
                }
            }

            return count;
        }

        public bool isPresentArtifact(Artifact artifact)
        {
            return Contains(artifact);
        }

        /// <summary>
        /// Returns true only when the new artifact was inserted; an invalid type, a second magic
        /// book or a full bag leave the list unchanged.
        /// </summary>
        public bool PushArtifact(ArtifactType artifact)
        {
            Artifact art = new Artifact(artifact);

            if (art.isValid())
            {
                if (art.GetID() == ArtifactType.MAGIC_BOOK && isPresentArtifact(art))
                    return false;

                // The cap is 14 entries, so a bag holding 13 accepts one more and then rejects
                // further pushes.
                if (base.Count >= 14)
                    return false;

                if (artifact == ArtifactType.MAGIC_BOOK)
                {
                    // The magic book goes to index 0, so it sits ahead of all other entries.
                    Insert(0, art);
                }
                else
                {
                    Add(art);
                }

                return true;
            }

            return false;
        }

        public bool isFull()
        {
            return base.Count >= 14;
        }

        /// <summary>
        /// Keeps the last-found entry of each piece. If any piece is missing, nothing is removed
        /// and false is returned.
        /// </summary>
        public bool MakeBattleGarb()
        {
            Artifact breastplate = null;
            Artifact helmet = null;
            Artifact sword = null;

            foreach (var artifact in this)
            {
                if (artifact.GetID() == ArtifactType.BREASTPLATE_ANDURAN)
                    breastplate = artifact;

                if (artifact.GetID() == ArtifactType.HELMET_ANDURAN)
                    helmet = artifact;

                if (artifact.GetID() == ArtifactType.SWORD_ANDURAN)
                    sword = artifact;
            }

            if (breastplate == null
                || helmet == null
                || sword == null)
                return false;

            Remove(breastplate);
            Remove(helmet);
            Remove(sword);

            // Removing the three pieces first frees room under the 14-entry cap before the
            // combined artifact is pushed.
            PushArtifact(ArtifactType.BATTLE_GARB);

            return true;
        }

        /// <summary>
        /// Resets the first entry equal under == to the argument; the entry itself stays in the
        /// list.
        /// </summary>
        public void RemoveArtifact(Artifact artifact)
        {
            foreach (var item in this)
            {
                if (item == artifact)
                {
                    item.Reset();
                    break;
                }
            }
        }

        public void RemoveScroll(Artifact art)
        {
            Spell spell = art.GetSpell();

            if (spell.isValid())
            {
            }
        }

        public int CountArtifacts()
        {
            return base.Count;
        }

        /// <summary>
        /// Objects not listed give 0 gold.
        /// </summary>
        public static int GoldInsteadArtifact(Objects obj)
        {
            switch (obj)
            {
                case Objects.OBJ_SKELETON:
                    return 1000;
                case Objects.OBJ_SHIPWRECKSURVIROR:
                    return 1000;
                case Objects.OBJ_WATERCHEST:
                    return 1500;
                case Objects.OBJ_TREASURECHEST:
                    return 1000;
                case Objects.OBJ_SHIPWRECK:
                    return 5000;
                case Objects.OBJ_GRAVEYARD:
                    return 2000;
                default:
                    break;
            }

            return 0;
        }
    }
}
