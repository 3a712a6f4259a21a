// DevExpress stand-in: DevExpress.XtraScheduler.Appointment, a scheduled item whose custom fields are read by name.
using System.Collections.Generic;

namespace DevExpress.XtraScheduler
{
    public class Appointment
    {
        private readonly CustomFieldCollection customFields = new CustomFieldCollection();

        public CustomFieldCollection CustomFields
        {
            get { return customFields; }
        }
    }

    // DevExpress stand-in: DevExpress.XtraScheduler.CustomFieldCollection, values by field name (null when unset).
    public class CustomFieldCollection
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public object this[string name]
        {
            get { object value; return fields.TryGetValue(name, out value) ? value : null; }
            set { fields[name] = value; }
        }
    }
}
