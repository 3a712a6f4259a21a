// DevExpress stand-in: DevExpress.XtraScheduler.Reminder, the due alert of an appointment. Dismiss() hands it
// back once to the scheduler that raised it, which moves a recurring appointment on to its next run.
using System;

namespace DevExpress.XtraScheduler
{
    public class Reminder
    {
        private readonly Appointment appointment;
        private Action dismiss;

        public Reminder(Appointment appointment, Action dismiss)
        {
            this.appointment = appointment;
            this.dismiss = dismiss;
        }

        public Appointment Appointment
        {
            get { return appointment; }
        }

        public void Dismiss()
        {
            Action action = dismiss;
            dismiss = null;
            if (action != null)
            {
                action();
            }
        }
    }
}
