/*
 * Defines chart constant lines that report changes to their axis value and switch between a
 * selected and an unselected look. It also defines a tare table item whose input value drives one
 * such line on the chart. Setting inputVal rounds the value, then moves the existing line or
 * creates a new one. When the value becomes null, the item announces the removal and disposes the
 * line. Output and supply values are only rounded and reported. The form's helpers map a grid row
 * to its data source row and fetch the line of a list entry.
 */
using AGInterfaces;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Polenter.Serialization;
using System;
using System.ComponentModel;
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        #region Nested classes

        protected class NotifiableConstantLine : ConstantLine, INotifyPropertyChanged
        {
            #region Consts
            private const string ValueFormat = "N2";
            #endregion

            #region Events

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion

            #region Properties

            /// <summary>
            /// The new modifier hides the base property rather than overriding it, so the label
            /// update and the notification happen only when the line is set through a
            /// NotifiableConstantLine-typed reference.
            /// </summary>
            public new object AxisValue
            {
                get => base.AxisValue;
                set
                {
                    // The label is refreshed before the equality check, so it is rewritten even
                    // when the value is unchanged. The value must be a boxed double; for example,
                    // 3.14159 gives "3.14" in the current culture's format.
                    Name = ((double)value).ToString(ValueFormat);

                    // Equals compares the boxed values, so an equal double skips both the
                    // assignment and the event.
                    if (Equals(base.AxisValue, value))
                        return;

                    base.AxisValue = value;

                    OnPropertyChanged(nameof(AxisValue));
                }
            }


            #endregion

            #region Event handling

            protected virtual void OnPropertyChanged(string propertyName) =>
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            #endregion
        }

        protected class SelectableNotifiableConstantLine : NotifiableConstantLine
        {
            #region Vars

            private bool isSelected;
            private Color baseColor;

            #endregion

            #region Properties

            public bool Selected
            {
                get => isSelected;
                set
                {
                    if (isSelected == value)
                        return;

                    isSelected = value;

                    ApplyLineStyle();
                }
            }


            public Color BaseColor
            {
                get => baseColor;
                set
                {
                    if (baseColor == value)
                        return;

                    baseColor = value;

                    ApplyLineStyle();
                }
            }


            #endregion

            #region Constructors

            public SelectableNotifiableConstantLine()
            {
                // The setter restyles the line only when the colour differs from the field's
                // default, so the explicit call below makes sure the style is applied in every
                // case.
                BaseColor = DefaultForeColor;
                ApplyLineStyle();
            }


            #endregion

            #region Individual menu handling

            /// <summary>
            /// A selected line is 2 pixels wide, solid and fully opaque. An unselected line is 1
            /// pixel wide, dashed and drawn with alpha 150 of 255. The title text always takes the
            /// line's current colour.
            /// </summary>
            private void ApplyLineStyle()
            {
                if (Selected)
                {
                    LineStyle.Thickness = 2;
                    LineStyle.DashStyle = DashStyle.Solid;
                    Color = BaseColor;
                }
                else
                {
                    LineStyle.Thickness = 1;
                    LineStyle.DashStyle = DashStyle.Dash;
                    Color = Color.FromArgb(150, BaseColor);
                }

                Title.TextColor = Color;
            }

            #endregion
        }

        protected partial class ChartTareTableItem : TareTableItem, INotifyPropertyChanged, IDXDataErrorInfo, IDisposable
        {
            public override double? inputVal
            {
                get { return base.inputVal; }
                set
                {
                    // The check uses the incoming value before RoundValue, while the stored value
                    // is the rounded one.
                    if (base.inputVal == value)
                        return;

                    base.inputVal = RoundValue(value);

                    if (base.inputVal != null)
                    {
                        if (ConstantLine != null)
                        {
                            // The flag is true only while the item itself writes the line's value.
                            isUpdating = true;
                            ConstantLine.AxisValue = base.inputVal.Value;
                            isUpdating = false;
                        }
                        else
                            CreateConstantLine(base.inputVal.Value);
                    }
                    else
                    {
                        // Listeners are told before disposal, so they can still reach the line.
                        OnLineRemoving();
                        ConstantLine.Dispose(); ConstantLine = null;
                    }

                    // The notification is raised only after the line has been moved, created or
                    // removed.
                    OnPropertyChanged(nameof(inputVal));
                }
            }


            public override double? outputVal
            {
                get { return base.outputVal; }
                set
                {
                    if (base.outputVal == value)
                        return;

                    base.outputVal = RoundValue(value);

                    OnPropertyChanged(nameof(outputVal));
                }
            }


            public override double? supplyVal
            {
                get { return base.supplyVal; }
                set
                {
                    if (base.supplyVal == value)
                        return;

                    base.supplyVal = RoundValue(value);

                    OnPropertyChanged(nameof(supplyVal));
                }
            }

            /// <summary>
            /// The chart line is excluded from serialization, so only the numeric values are saved.
            /// </summary>
            [ExcludeFromSerialization]
            public SelectableNotifiableConstantLine ConstantLine { get => constantLine; private set => constantLine = value; }
            /// <summary>
            /// PropertyChanged fires only on an actual change of the error state.
            /// </summary>
            public bool HasError { get => hasError; private set { if (hasError == value) return; hasError = value; OnPropertyChanged(nameof(HasError)); } }

            /// <summary>
            /// Both events are backed by the private delegate fields below.
            /// </summary>
            public event EventHandler LineCreated { add => lineCreated += value; remove => lineCreated -= value; }
            public event PropertyChangedEventHandler PropertyChanged { add => propertyChanged += value; remove => propertyChanged -= value; }

            public const double InputValueEpsilon = 0.01;
            public const double SupplyValueEpsilon = 0.01;

            #region Vars

            private ChartBindingList itemList;

            private bool isUpdating;

            private bool isDirty;

            private bool hasError;

            #endregion

            #region Events

            private PropertyChangedEventHandler propertyChanged;

            private SelectableNotifiableConstantLine constantLine;

            private EventHandler lineCreated;

            private EventHandler lineRemoving;

            #endregion
        }

        #endregion

        #region Properties

        private void HandleRefresh(object sender, EventArgs e) => OnRefreshTimerTick();

        /// <summary>
        /// The grid's visible row handle is turned into a data source index, so sorting or
        /// filtering the grid still selects the right entry of chartBindingList.
        /// </summary>
        private int GetSourceRowIndex(int RowIndex) => gridView.GetDataSourceRowIndex(RowIndex);

        /// <summary>
        /// Index is a data source index. The result is null when the entry has no input value and
        /// so no line.
        /// </summary>
        private SelectableNotifiableConstantLine GetConstantLine(int Index) =>
            chartBindingList[Index].ConstantLine;

        #endregion
    }
}
