/*
 * Represents one parameter or group row in an indicator tree, holding its formatting settings, its
 * latest value, and the text and images shown for it. The constructor decides once whether the row
 * can be drawn as a progress bar, which requires Min below Max. It then builds a leveled bar item
 * chosen by group name or by the sign of Min. SetValue turns each new reading into display text
 * and, for bar rows, into a bar position on the item's 0 to 1000 scale. IsSame compares only the
 * fixed settings of two nodes and ignores the current value.
 */
using System;
using System.Drawing;
using AGInterfaces;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
    using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

    internal sealed class IndicatorTreeListNode : CustomTreeListNode
    {
        /// <summary>
        /// Holds the raw value, or for bar rows the scaled bar position, as set by SetValue.
        /// </summary>
        private object val;

        /// <summary>
        /// Both arrays are replaced on each SetValue from the status, and both become null when the
        /// status is null.
        /// </summary>
        public Image[] images;
        public int[] imageHues;

        private readonly string format;
        private readonly string str_Error;
        public string DisplayText { get; set; }

        private readonly string unit;
        public readonly double Min, Max;

        private readonly IAutoGRAPHShell _shellProvider;

        /// <summary>
        /// False when Min equals or exceeds Max, or when either is NaN; in that case no bar item is
        /// built and values stay raw.
        /// </summary>
        public bool CanShowAsProgressBar
        {
            get
            {
                return Min < Max;
            }
        }

        /// <summary>
        /// Используется для отображения полоски ход/значение параметра
        /// </summary>
        public readonly RepositoryItem CellEditItem;

        public IndicatorTreeListNode(IAutoGRAPHShell shellProvider, string groupName, string name, string alias, string groupDescription,
            string description, bool isGroup, string format, string unit, string str_Error, double min, double max,
            int ID, int ParentID)
            : base(groupName, name, alias, groupDescription, description, isGroup, ID, ParentID)
        {
            _shellProvider = shellProvider;
            this.format = format;
            this.unit = unit;
            this.str_Error = str_Error;
            Min = min;
            Max = max;

            // Every branch of CreateProgressBarRepositoryItem returns a new item, so CellEditItem
            // is non-null exactly when CanShowAsProgressBar holds.
            if (CanShowAsProgressBar)
                CellEditItem = CreateProgressBarRepositoryItem();
        }

        private RepositoryItem CreateProgressBarRepositoryItem()
        {
            RepositoryItem gradientProgressBar = null;

            #region специальные прогрессбары
            // Temperature and fuel-level groups get fixed colour bands regardless of Min. In the
            // default case, a name containing "Tank" gets the same bands as FuelLevels. All other
            // groups fall through to the choice by Min.
            switch (groupName)
            {
                case "Temperatures":
                    gradientProgressBar = new RepositoryItemLeveledProgressBar()
                    {
                        Maximum = 1000,
                        Name = "temperatureProgressBar",
                        PercentView = false,
                        ShowTitle = true,
                        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                        Segments = new LeveledProgressBarSegment[]
                        {
                            new LeveledProgressBarSegment(Color.Aqua, 3),
                            new LeveledProgressBarSegment(Color.LightGray, 3),
                            new LeveledProgressBarSegment(Color.OrangeRed, 3),
                        },
                        DoubleSided = false
                    };
                    return gradientProgressBar;

                case "FuelLevels":
                    gradientProgressBar = new RepositoryItemLeveledProgressBar()
                    {
                        Maximum = 1000,
                        Name = "fuelLevelProgressBar",
                        PercentView = false,
                        ShowTitle = true,
                        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                        Segments = new LeveledProgressBarSegment[]
                        {
                            new LeveledProgressBarSegment(Color.OrangeRed, 1),
                            new LeveledProgressBarSegment(Color.Yellow, 3),
                            new LeveledProgressBarSegment(Color.FromArgb(0,255,0), 4),
                        },
                        DoubleSided = false
                    };
                    return gradientProgressBar;
                default:
                    if (groupName != null && groupName.Contains("Tank"))
                    { 
                        gradientProgressBar = new RepositoryItemLeveledProgressBar()
                        {
                            Maximum = 1000,
                            Name = "fuelLevelProgressBar",
                            PercentView = false,
                            ShowTitle = true,
                            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                            Segments = new LeveledProgressBarSegment[]
                            {
                                new LeveledProgressBarSegment(Color.OrangeRed, 1),
                                new LeveledProgressBarSegment(Color.Yellow, 3),
                                new LeveledProgressBarSegment(Color.FromArgb(0,255,0), 4),
                            },
                            DoubleSided = false
                        };
                        return gradientProgressBar;
                    }
                    break;
            }
            #endregion

            // A negative Min gives a two-sided bar with Min and Max truncated to int; for example,
            // -2.7 and 5.9 become -2 and 5.
            if (Min < 0)
            {
                gradientProgressBar = new RepositoryItemLeveledProgressBar()
                {
                    Maximum = 1000,
                    Name = "verticalSpeedProgress",
                    PercentView = false,
                    ShowTitle = true,
                    BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                    Segments = new LeveledProgressBarSegment[]
                    {
                        new LeveledProgressBarSegment(Color.FromArgb(0,255,0), 2),
                        new LeveledProgressBarSegment(Color.Yellow, 2),
                        new LeveledProgressBarSegment(Color.OrangeRed, 1),
                    },
                    DoubleSided = true,
                    Min = (int)Min,
                    Max = (int)Max,
                }; 
            }
            else
            {
                // Non-negative ranges get three equal green, yellow and red bands.
                gradientProgressBar = new RepositoryItemLeveledProgressBar()
                {
                    Maximum = 1000,
                    Name = "speedAndOtherProgressBar",
                    PercentView = false,
                    ShowTitle = true,
                    BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                    Segments = new LeveledProgressBarSegment[]
                    {
                        new LeveledProgressBarSegment(Color.FromArgb(0,255,0), 3),
                        new LeveledProgressBarSegment(Color.Yellow, 3),
                        new LeveledProgressBarSegment(Color.OrangeRed, 3),
                    },
                    DoubleSided = false,
                };
            }

            return gradientProgressBar;
        }

        public object Value
        {
            get
            {
                return val;
            }
        }

        /// <summary>
        /// Takes a parameter's value and, for a switch parameter, its status: the text shown is the value in the parameter's
        /// format with its unit (the status's text where it has one; the error text where the format does not fit the value),
        /// the images are the status's. A node shown as a bar keeps its value as the bar's position between Min and Max.
        /// </summary>
        public void SetValue(object value, AGInterfaces.DevSwitchPrmStatusInfo status)
        {
            images = status is DevSwitchPrmStatusInfo ? ((DevSwitchPrmStatusInfo)status).smallImages : null;
            imageHues = status != null ? status.imageHues : null;
            string text;
            try
            {
                // Only a FormatException from the formatter is turned into the error text; any
                // other exception leaves SetValue.
                text = _shellProvider.GetFormatters().ToCustomString(value, format);
            }
            catch (FormatException)
            {
                text = str_Error;
            }
            // A status description replaces the formatted or error text and gets no unit.
            // Otherwise the unit is appended only to non-empty text; for example, "12.5" and
            // "km/h" give "12.5 km/h".
            if (status != null && !string.IsNullOrEmpty(status.description))
                text = status.description;
            else if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(unit))
                text += " " + unit;
            DisplayText = text;

            val = value;
            // Values that are not IConvertible get TypeCode.Empty and are kept raw.
            TypeCode code = value is IConvertible ? ((IConvertible)value).GetTypeCode() : TypeCode.Empty;
            // The type-code range from SByte to Decimal admits only numeric types, so bool, char,
            // string and DateTime values are kept raw even on bar rows.
            if (CanShowAsProgressBar && code >= TypeCode.SByte && code <= TypeCode.Decimal)
            {
                // The value's share of the range is clamped to 0..1 and scaled by the bar's
                // Maximum, which is 1000 for every item built here. With Min 0 and Max 200, a
                // value of 50 gives 0.25 and position 250; a value of 250 clamps to 1000, and -10
                // clamps to 0.
                double share = Math.Max(0d, Math.Min(1d, (Convert.ToDouble(value) - Min) / (Max - Min)));
                val = (int)Math.Round(share * ((RepositoryItemProgressBar)CellEditItem).Maximum);
            }
        }

        /// <summary>
        /// Compares the names, group flag, description, format, unit, range and IDs. The current
        /// value, display text, images and favorites flag are not compared, so nodes that differ
        /// only in those count as the same.
        /// </summary>
        public override bool IsSame(CustomTreeListNode anotherNode)
        {
            IndicatorTreeListNode incomingNode = anotherNode as IndicatorTreeListNode;
            if (incomingNode == null) return false;

            if (groupName != incomingNode.groupName ||
                name != incomingNode.name ||
                isGroup != incomingNode.isGroup ||
                String.Compare(this.Description, incomingNode.Description) != 0 ||
                String.Compare(format, incomingNode.format) != 0 ||
                String.Compare(unit, incomingNode.unit) != 0 ||
                Min != incomingNode.Min ||
                Max != incomingNode.Max ||
                ID != incomingNode.ID ||
                ParentID != incomingNode.ParentID) return false;

            return true;
        }

        /// <summary>
        /// Groups report null and ignore writes. For other nodes, a null write leaves the stored
        /// flag unchanged, and that flag starts as false.
        /// </summary>
        public bool? Favorites
        {
            get
            {
                if (isGroup == true)
                    return null;
                else
                    return _favorites;
            }
            set
            {
                if (isGroup == true) return;
                if (value.HasValue)
                    _favorites = value.Value;

            }
        }

        private bool _favorites;
    }
}
