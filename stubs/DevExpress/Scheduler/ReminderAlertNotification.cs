// DevExpress stand-in: DevExpress.XtraScheduler.ReminderAlertNotification, one due reminder passed to the
// reminder handlers, which set Handled when they have dealt with it.
namespace DevExpress.XtraScheduler
{
    public class ReminderAlertNotification
    {
        private readonly Reminder reminder;

        public ReminderAlertNotification(Reminder reminder)
        {
            this.reminder = reminder;
        }

        public bool Handled { get; set; }

        public Reminder Reminder
        {
            get { return reminder; }
        }
    }
}
