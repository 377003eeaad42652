using System;
using System.Collections.Generic;
using Heroes2;
using Heroes2.Resource;
using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// Base of map actions run on a hero's visit. In the subclasses shown, Action returns true when
    /// the visit had an effect and then empties the reward, so a repeat call returns false.
    /// </summary>
    public abstract class ActionSimple
    {
        private ActionType type;

        private int uid;

        public abstract bool Action(int index, Heroes hero);

        protected ActionSimple()
        {
        }

        public ActionType getType()
        {
            return this.type;
        }

        public int GetUID()
        {
            return this.uid;
        }

        public void SetUID(int v)
        {
            this.uid = v;
        }
    }

    public partial class ActionDefault: ActionSimple
    {
        private bool enabled;

        private string message;

        public ActionDefault()
        {
        }

        /// <summary>
        /// A disabled action does nothing; an enabled one shows its message, if any.
        /// </summary>
        public override bool Action(int index, Heroes hero)
        {
            if (!enabled)
                return false;

            if (!string.IsNullOrEmpty(message))
                new Dialog().Message(string.Empty, message);

            return true;
        }
    }

    public partial class ActionAccess: ActionSimple
    {
        public int allowPlayers;

        public bool allowComputer;

        public bool cancelAfterFirstVisit;

        public string message;

        public ActionAccess()
        {
        }

        /// <summary>
        /// Lets in only the colours of allowPlayers, and a computer player only when allowComputer.
        /// A refusal stops the actions after it (Heroes.Action). With cancelAfterFirstVisit the
        /// first visit clears allowPlayers, so every later visit is refused.
        /// </summary>
        public override bool Action(int index, Heroes hero)
        {
            if (0 == (allowPlayers & (int)hero.GetColor()))
                return false;

            if (!allowComputer && hero.GetKingdom().isControlAI())
                return false;

            if (!string.IsNullOrEmpty(message))
                new Dialog().Message(string.Empty, message);

            if (cancelAfterFirstVisit)
                allowPlayers = 0;

            return true;
        }
    }

    public class ActionArtifact: ActionSimple
    {
        public Artifact artifact;

        public string message;

        public ActionArtifact()
        {
        }

        public override bool Action(int index, Heroes hero)
        {
            // Needs a known artifact; artifact and hero must not be null here.
            if (artifact.GetID() != ArtifactType.UNKNOWN)
            {
                hero.PickupArtifact(artifact.GetID());
                // Clearing the artifact makes the pickup one-time; a later call fails the check
                // above.
                artifact.SetID(ArtifactType.UNKNOWN);
                return true;
            }

            return false;
        }
    }

    public class ActionResources: ActionSimple
    {
        public Funds resources;

        public string message;

        public ActionResources()
        {
        }

        public override bool Action(int index, Heroes hero)
        {
            // Nothing is granted when no resource item is valid.
            if (resources.GetValidItems() != 0)
            {
                hero.GetKingdom().AddFundsResource(resources);
                // Reset after adding, so the same funds are never granted twice.
                resources.Reset();
                return true;
            }

            return false;
        }
    }

    public class ListActions: List<ActionSimple>
    {
        public ListActions()
        {
        }
    }
}
