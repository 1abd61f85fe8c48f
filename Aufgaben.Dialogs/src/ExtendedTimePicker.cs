using System;
using System.Windows.Forms;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Edits a time of day (hours and minutes) with up/down buttons; Value is the time as a span
    /// from midnight.
    /// </summary>
    public class ExtendedTimePicker : UserControl
    {
        private readonly DateTimePicker dateTimePicker;

        public event EventHandler ValueChanged;

        public ExtendedTimePicker()
        {
            dateTimePicker = new DateTimePicker
            {
                Dock = DockStyle.Fill,
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "HH:mm",
                ShowUpDown = true,
                Value = DateTime.Today
            };
            dateTimePicker.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(dateTimePicker);
        }

        public TimeSpan Value
        {
            get => dateTimePicker.Value.TimeOfDay;
            set => dateTimePicker.Value = DateTime.Today.Add(value);
        }
    }
}
