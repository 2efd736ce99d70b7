/*
 * Holds the view options the Reporter module hands out for viewer settings on any element but
 * Options: the time span mode, source type, date range, trip and map flags, selected devices, and
 * the last report IDs. The constructor fills in defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.Classes;

namespace LorneDor
{
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        #region Settings
        /// <summary>
        /// Every get returns null, so this object supplies no description strings.
        /// </summary>
        public string[] Descriptions
        {
            get {return null;}
        }
        public Image Image
        {
            get { return null; }
        }
        public TimeSpanMode mode { get; set; }
        public SourceType sourceType { get; set; }
        public DateTime startDateTime { get; set; }
        public DateTime endDateTime { get; set; }
        public bool TripsSeparate { get; set; }
        public bool ShowMaps { get; set; }
        public bool AllTS { get; set; }
        public List<String> VisibleList { get; set; }
        public List<Guid> CheckedTSList { get; set; }
        public Guid FocusedGuid { get; set; }
        public string LastReportID { get; set; }
        public List<string> tripsReportCheckedList { get; set; }
        public List<string> tabularReportCheckedList { get; set; }
        public List<string> OperativeVisibleList { get; set; }
        public string LastOperativeReportID { get; set; }
        public bool OperativeTripsSeparate { get; set; }
        /// <summary>
        /// The initializer starts this at 1, while the OperativeTripsSeparate flag starts false.
        /// </summary>
        public Int32 OperativeTripsSeparateIndex { get; set; } = 1;
        public bool OperativeLoadMaps { get; set; }
        #endregion

        /// <summary>
        /// Конструктор класса настроек просмотра
        /// </summary>
        public ViewSettings()
        {
            // Three lists start empty here, but tripsReportCheckedList and
            // tabularReportCheckedList stay null until something assigns them.
            VisibleList = new List<string>();
            mode = TimeSpanMode.SinceWeekStarting;
            CheckedTSList = new List<Guid>();
            OperativeVisibleList = new List<string>();
            sourceType = SourceType.Server;
        }
    }
}
