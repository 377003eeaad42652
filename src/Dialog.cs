/*
 * Shows a one-button message dialog by queuing a DialogMessagePrefab for screen update, whose
 * button callback queues that same dialog's removal.
 */
namespace Heroes2
{
    public class Dialog
    {
        public const int BOXAREA_WIDTH = 245;
        public const int SHADOWWIDTH = 16;

        public Dialog() { }

        public void Message(string header, string message)
        {
            var dialog = new DialogMessagePrefab(header, message, (obj) => { PendingScreenUpdates.PendingRemove(obj); });
            PendingScreenUpdates.PendingUpdate(dialog);
        }
    }
}
