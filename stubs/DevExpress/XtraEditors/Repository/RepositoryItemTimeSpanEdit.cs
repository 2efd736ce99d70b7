// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit: options of a TimeSpanEdit (plain values).
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeSpanEdit : RepositoryItemTimeEdit
    {
        public bool AllowEditDays { get; set; } = true;
        public bool AllowEditSeconds { get; set; } = true;
        public DateTime TouchUIMinValue { get; set; }
        public DateTime TouchUIMaxValue { get; set; }
        /// <summary>The least and greatest time span the editor takes.</summary>
        public TimeSpan MinValue { get; set; }
        public TimeSpan MaxValue { get; set; }

        /// <summary>The greatest days, hours and minutes the editor's parts take.</summary>
        public int MaxDays { get; set; }
        public int MaxHours { get; set; }
        public int MaxMinutes { get; set; }
    }
}
