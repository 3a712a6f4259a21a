/*
 * Save and Restore share a "name=value" file, read through read(). Restore applies the window
 * bounds, then the window state, then every public static string or DateTime field of the form's
 * own class. Save first reads the existing file, then merges it with the form's current values,
 * writing back each value it kept or took into the field. A field with nothing in either place is
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FortitudeITUtilities
{
    /// <summary>
    /// Keeps a form's window bounds and state, and the form class's public static string and date fields
    /// (the main form's registration and first-run data), in a "name=value" text file.
    /// </summary>
    public static class FormSettings
    {
        /// <summary>
        /// These keys share one namespace with the field names, so a static field named Bounds or
        /// WindowState would clash with them.
        /// </summary>
        private const string BOUNDS = "Bounds";
        private const string WINDOW_STATE = "WindowState";

        /// <summary>
        /// A field the form has not set (null, or the empty date) keeps the value already in the file and gets it back;
        /// a stored date is never replaced by a later one, so the first-run date stays the first.
        /// </summary>
        public static void Save(Form form, string filePath)
        {
            Dictionary<string, string> stored = read(filePath);
            Dictionary<string, string> values = new Dictionary<string, string>();
            // When the form is maximized or minimized, RestoreBounds is saved instead, which keeps
            // the normal-state size and position.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            // Uses the invariant culture, giving e.g. "100,50,800,600", which Restore splits on
            // commas.
            values[BOUNDS] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height);
            values[WINDOW_STATE] = form.WindowState.ToString();
            foreach (FieldInfo field in getStaticFields(form))
            {
                string storedValue;
                stored.TryGetValue(field.Name, out storedValue);
                if (field.FieldType == typeof(DateTime))
                {
                    DateTime date = (DateTime)field.GetValue(null);
                    if (storedValue != null)
                    {
                        DateTime storedDate = DateTime.Parse(storedValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        // The field takes the stored date when it is unset (the default DateTime)
                        // or later than the stored one. So with an earlier date in the file, the
                        // field is reset to that date, and the earlier date is written again.
                        if (date == new DateTime(1, 1, 1) || storedDate < date)
                        {
                            date = storedDate;
                            field.SetValue(null, date);
                        }
                    }
                    // Round-trip "o" format keeps ticks and Kind, which the RoundtripKind parse in
                    // Restore brings back unchanged.
                    values[field.Name] = date.ToString("o", CultureInfo.InvariantCulture);
                }
                else
                {
                    string text = (string)field.GetValue(null);
                    // Only null counts as unset: an empty string overwrites the stored value.
                    if (text == null && storedValue != null)
                    {
                        text = storedValue;
                        field.SetValue(null, text);
                    }
                    if (text != null)
                    {
                        values[field.Name] = text;
                    }
                }
            }
            // The file is rewritten from values alone, so stored keys for fields that no longer
            // exist are dropped.
            using (StreamWriter writer = new StreamWriter(filePath, false))
            {
                foreach (KeyValuePair<string, string> pair in values)
                {
                    writer.WriteLine(pair.Key + "=" + pair.Value);
                }
            }
        }

        public static void Restore(Form form, string filePath)
        {
            Dictionary<string, string> stored = read(filePath);
            string value;
            if (stored.TryGetValue(BOUNDS, out value))
            {
                string[] parts = value.Split(',');
                // Manual start position keeps the form's StartPosition from moving it away from
                // the restored bounds when it is shown.
                form.StartPosition = FormStartPosition.Manual;
                // Expects four comma-separated integers; a malformed entry throws FormatException
                // or IndexOutOfRangeException out of Restore.
                form.Bounds = new Rectangle(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture),
                    int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[3], CultureInfo.InvariantCulture));
            }
            if (stored.TryGetValue(WINDOW_STATE, out value))
            {
                // Enum.Parse is case-sensitive here and throws on a name that is not a
                // FormWindowState member.
                FormWindowState state = (FormWindowState)Enum.Parse(typeof(FormWindowState), value);
                // a window saved while minimised to the tray opens normally
                form.WindowState = state == FormWindowState.Minimized ? FormWindowState.Normal : state;
            }
            foreach (FieldInfo field in getStaticFields(form))
            {
                if (stored.TryGetValue(field.Name, out value))
                {
                    if (field.FieldType == typeof(DateTime))
                    {
                        field.SetValue(null, DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
                    }
                    else
                    {
                        field.SetValue(null, value);
                    }
                }
            }
        }

        private static IEnumerable<FieldInfo> getStaticFields(Form form)
        {
            // DeclaredOnly limits this to the form's own class, not inherited fields.
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                // readonly and const fields are skipped because they cannot be set back; other
                // types are not stored at all.
                if (!field.IsInitOnly && !field.IsLiteral && (field.FieldType == typeof(string) || field.FieldType == typeof(DateTime)))
                {
                    yield return field;
                }
            }
        }

        private static Dictionary<string, string> read(string filePath)
        {
            Dictionary<string, string> stored = new Dictionary<string, string>();
            // A missing file gives an empty dictionary, so Restore changes nothing and Save writes
            // only current values.
            if (File.Exists(filePath))
            {
                foreach (string line in File.ReadAllLines(filePath))
                {
                    int index = line.IndexOf('=');
                    // index > 0 skips lines with no '=' and with an empty name. Splitting at the
                    // first '=' lets a value contain '='.
                    if (index > 0)
                    {
                        stored[line.Substring(0, index)] = line.Substring(index + 1);
                    }
                }
            }
            return stored;
        }
    }
}
