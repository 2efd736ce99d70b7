using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace RennoNo.UI.Controls
{
    /// <summary>
    /// A period picked by a preset (current week, last month, ...) or typed as its first and last day: a list of the
    /// presets added and the period's two ends. A preset that sets no period (user defined) lets the ends be typed.
    /// </summary>
    public class DateTimeIntervalSelector : XtraUserControl
    {
        private readonly List<IDateTimeIntervalPreset> presets = new List<IDateTimeIntervalPreset>();
        private readonly ComboBox presetBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly DateTimePicker fromPicker = new DateTimePicker { Dock = DockStyle.Top };
        private readonly DateTimePicker toPicker = new DateTimePicker { Dock = DockStyle.Top };
        private bool withTime;

        public DateTimeIntervalSelector()
        {
            Controls.Add(toPicker);
            Controls.Add(fromPicker);
            Controls.Add(presetBox);
            presetBox.SelectedIndexChanged += (s, e) => ApplyPreset();
            WithTime = false;
        }

        /// <summary>The settings of the date editors (kept).</summary>
        public RepositoryItemDateEdit PropertiesDate { get; } = new RepositoryItemDateEdit();

        /// <summary>The settings of the time editors (kept).</summary>
        public RepositoryItemTimeEdit PropertiesTime { get; } = new RepositoryItemTimeEdit();

        /// <summary>Whether the presets' periods are local time or UTC.</summary>
        public DateTimeKind DateTimeKind { get; set; } = DateTimeKind.Local;

        /// <summary>Whether the period's end is its first moment after (else its last moment).</summary>
        public bool ExcludePeriodEnd { get; set; }

        public bool GroupTextVisible { get; set; }

        public bool PresetSelectorEnabled
        {
            get => presetBox.Enabled;
            set => presetBox.Enabled = value;
        }

        public bool PresetSelectorVisible
        {
            get => presetBox.Visible;
            set => presetBox.Visible = value;
        }

        /// <summary>Whether the ends are shown with their time of day.</summary>
        public bool WithTime
        {
            get => withTime;
            set
            {
                withTime = value;
                foreach (var picker in new[] { fromPicker, toPicker })
                {
                    picker.Format = value ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
                    picker.CustomFormat = value ? "g" : null;
                }
            }
        }

        public DateTime DateTimeFrom
        {
            get => fromPicker.Value;
            set => fromPicker.Value = Clamp(value);
        }

        public DateTime DateTimeTo
        {
            get => toPicker.Value;
            set => toPicker.Value = Clamp(value);
        }

        /// <summary>The chosen preset's index in the order added; -1 when none is chosen.</summary>
        public int CurrentPresetIndex
        {
            get => presetBox.SelectedIndex;
            set => presetBox.SelectedIndex = value >= -1 && value < presets.Count ? value : -1;
        }

        /// <summary>Adds a preset under its caption (its index is the number of presets added before).</summary>
        public void AddPreset(string caption, IDateTimeIntervalPreset preset)
        {
            presets.Add(preset ?? throw new ArgumentNullException(nameof(preset)));
            presetBox.Items.Add(caption);
        }

        /// <summary>The chosen preset sets the period (its end the last moment unless ExcludePeriodEnd); without one the ends are typed.</summary>
        private void ApplyPreset()
        {
            int index = presetBox.SelectedIndex;
            bool set = false;
            if (index >= 0 && presets[index].SetDateTimeInterval(DateTimeKind, out var start, out var end))
            {
                DateTimeFrom = start;
                DateTimeTo = ExcludePeriodEnd ? end : end.AddMilliseconds(-1);
                set = true;
            }
            fromPicker.Enabled = toPicker.Enabled = !set;
        }

        private static DateTime Clamp(DateTime value)
        {
            if (value < DateTimePicker.MinimumDateTime)
                return DateTimePicker.MinimumDateTime;
            return value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value;
        }
    }
}
