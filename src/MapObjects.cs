/*
 * Declares the keyed containers for map content and the kinds of object placed on the map.
 * MapObjects maps an int key to a MapObjectSimple, and MapActions maps an int key to a
 * ListActions, which is a list of ActionSimple entries. Each object kind derives from
 * MapObjectSimple, passes its Vector2 position straight to that base constructor and adds its own
 * fields.
 */
using System.Collections.Generic;
using Heroes2;
using Heroes2.Resource;

namespace Heroes2
{
    public class MapObjects: Dictionary<int, MapObjectSimple>
    {
        public MapObjects(): base()
        {
        }
    }

    /// <summary>
    /// Each key owns one action list. As with any Dictionary, calling Add twice with the same key
    /// throws ArgumentException, while the indexer replaces the list.
    /// </summary>
    public class MapActions: Dictionary<int, ListActions>
    {
        public MapActions(): base()
        {
        }
    }

    public class MapEvent: MapObjectSimple
    {
        private Funds resources;

        private bool computer;

        private bool cancel;

        private int colors;

        private string message;

        public MapEvent(UnityEngine.Vector2 pt): base(pt)
        {
        }

        public void LoadFromMP2(int index, object stream)
        {
        }

        public bool isAllow(int color)
        {
            return false;
        }

        public void SetVisited(int color)
        {
        }
    }

    /// <summary>
    /// Keeps the answers as plain strings in the order they were added.
    /// </summary>
    public class RiddleAnswers: List<string>
    {
        public RiddleAnswers(): base()
        {
        }
    }

    public class MapSphinx: MapObjectSimple
    {
        private Funds resources;

        private RiddleAnswers answers;

        private string message;

        private bool valid;

        public MapSphinx(UnityEngine.Vector2 pt): base(pt)
        {
        }

        public void LoadFromMP2(int index, object stream)
        {
        }

        public bool AnswerCorrect(string answer)
        {
            return false;
        }

        public void SetQuiet()
        {
        }
    }

    /// <summary>
    /// MapSign and MapResource keep their data in public fields, so any code holding the object can
    /// set them directly.
    /// </summary>
    public class MapSign: MapObjectSimple
    {
        public string message;

        public MapSign(UnityEngine.Vector2 pt): base(pt)
        {
        }

        public void LoadFromMP2(int index, object stream)
        {
        }
    }

    public class MapResource: MapObjectSimple
    {
        public ResourceCount resource;

        public MapResource(UnityEngine.Vector2 pt): base(pt)
        {
        }
    }

    public class MapArtifact: MapObjectSimple
    {
        private Artifact artifact;

        private int condition;

        private int extended;

        public MapArtifact(UnityEngine.Vector2 pt): base(pt)
        {
        }

        public Funds QuantityFunds()
        {
            return null;
        }

        public ResourceCount QuantityResourceCount()
        {
            return null;
        }
    }

    public class MapMonster: MapObjectSimple
    {
        private Monster monster;

        private int condition;

        private int count;

        public MapMonster(UnityEngine.Vector2 pt): base(pt)
        {
        }
    }
}
