/*
 * Names the three kinds of button press: a single click, a double click and a long press.
 */
namespace Heroes2.GUI
{
    public enum ButtonType
    {
        SingleClick,
        DoubleClick,
        LongPress,
    }
}
