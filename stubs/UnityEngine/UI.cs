// Stands in for the Unity engine: only the members the game's scripts call.
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : EventSystems.UIBehaviour
    {
        private Color _color = Color.white;

        public virtual Color color { get { return _color; } set { _color = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MaskableGraphic
    {
        private string _text = "";

        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public virtual string text { get { return _text; } set { _text = value; } }
    }

    public class Selectable : EventSystems.UIBehaviour { }

    /// <summary>
    /// Nothing here raises onClick. Unlike Unity's Button, a listener runs only when code invokes
    /// the event itself.
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return _onClick; } set { _onClick = value; } }
    }
}
