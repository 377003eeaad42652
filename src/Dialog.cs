namespace Heroes2
{
    public class Dialog
    {
        public const int BOXAREA_WIDTH = 245;
        public const int SHADOWWIDTH = 16;

        public Dialog() { }

        public void Message(string header, string mesage)
        {
            // The OK action queues removal of this same dialog, so pressing it closes the box.
            var message = new DialogMessagePrefab(header, mesage, (obj) => { PendingScreenUpdates.PendingRemove(obj); });
            PendingScreenUpdates.PendingUpdate(message);
        }
    }
}
