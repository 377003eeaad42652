/*
 * Holds small helper types. std_list gives List<T> list-style accessors that tolerate an empty
 * list, and PlayerInfo and PlayersInfo pair a Player with three screen rectangles and keep those
 * pairs in a list.
 */
namespace Heroes2
{
    public class std_list<T> : System.Collections.Generic.List<T>
    {
        public std_list() { }

        public bool empty() { return this.Count == 0; }

        public T front()
        {
            // On an empty list this returns default(T), null for reference types, instead of
            // throwing as the indexer would; back behaves the same way.
            return this.Count > 0 ? this[0] : default(T);
        }

        public T back()
        {
            return this.Count > 0 ? this[this.Count - 1] : default(T);
        }

        public void pop_back()
        {
            // Does nothing on an empty list.
            if (this.Count > 0) this.RemoveAt(this.Count - 1);
        }

        public void push_front(T item)
        {
            // Inserting at index 0 moves every existing element up one place, so each call costs
            // time proportional to Count.
            this.Insert(0, item);
        }

        public void push_back(T item)
        {
            this.Add(item);
        }
    }

    public class PlayerInfo
    {
	    public Player player;
	    public UnityEngine.Rect rect1;
	    public UnityEngine.Rect rect2;
	    public UnityEngine.Rect rect3;
    }

    public class PlayersInfo : System.Collections.Generic.List<PlayerInfo>
    {
        bool show_name;
        bool show_race;
        bool show_swap;

        public PlayersInfo() {}
        public void UpdateInfo(Players p, UnityEngine.Vector2 opponents, UnityEngine.Vector2 classes)
        {

        }

        public Player GetFromOpponentClick(UnityEngine.Vector2 pt)
        {
            return null;
        }

        public Player GetFromOpponentNameClick(UnityEngine.Vector2 pt)
        {
            return null;
        }

        public Player GetFromOpponentChangeClick(UnityEngine.Vector2 pt)
        {
            return null;
        }

        public Player GetFromClassClick(UnityEngine.Vector2 pt)
        {
            return null;
        }

        public void RedrawInfo(bool show_player_info = false)
        {
        }

        public bool QueueEventProcessing()
        {
            return false;
        }
    }
}
