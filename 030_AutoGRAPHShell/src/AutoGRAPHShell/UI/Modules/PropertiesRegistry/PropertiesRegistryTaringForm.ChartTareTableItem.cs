/*
 * Holds the tare table rows that are tied to chart constant lines, and the binding list that keeps
 * them. Each row carries input, output and supply values and checks them through IDXDataErrorInfo,
 * using the error texts and the DependsOnSupply flag of its parent list. When its constant line's
 * axis value changes, the row rewrites its input value, rounded to two decimals. Before inserting
 * a row, the list rejects null, styles any line the row already has, subscribes to the row's
 * events and makes itself the row's parent. Every list change recomputes the list's error flag,
 * and disposing a row raises LineRemoving before its line is disposed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using AGInterfaces;
using DevExpress.LookAndFeel;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        protected partial class ChartTareTableItem : TareTableItem,
            INotifyPropertyChanged, IDXDataErrorInfo, IDisposable
        {
            /// <summary>
            /// Add and remove use a lock-free compare-exchange loop: if another thread replaces the
            /// handler between the read and the swap, the loop retries with the new value, so no
            /// concurrent subscription is lost.
            /// </summary>
            public event EventHandler LineRemoving
            {
                add
                {
                    var current = lineRemovingHandler;
                    EventHandler previous;
                    do
                    {
                        previous = current;
                        var combined = (EventHandler)Delegate.Combine(previous, value);
                        // CompareExchange returns the value that was there before the call, so the
                        // swap only succeeded when that value is still the one this pass read.
                        current = Interlocked.CompareExchange(ref lineRemovingHandler, combined, previous);
                    }
                    while (!ReferenceEquals(current, previous));
                }
                remove
                {
                    var current = lineRemovingHandler;
                    EventHandler previous;
                    do
                    {
                        previous = current;
                        var reduced = (EventHandler)Delegate.Remove(previous, value);
                        current = Interlocked.CompareExchange(ref lineRemovingHandler, reduced, previous);
                    }
                    while (!ReferenceEquals(current, previous));
                }
            }

            /// <summary>
            /// Only the three values are copied; the new row has no constant line and no parent
            /// until the list inserts it.
            /// </summary>
            public ChartTareTableItem(TareTableItem tareTableItem)
            {
                inputVal = tareTableItem.inputVal;
                outputVal = tareTableItem.outputVal;
                supplyVal = tareTableItem.supplyVal;
            }

            /// <summary>
            /// The ADC value becomes the input and the output stays empty; a missing voltage or a
            /// voltage of zero leaves supply null, so that row fails the "cannot be empty" check
            /// when the list depends on supply.
            /// </summary>
            internal ChartTareTableItem(TareGraphValue tareGraphValue)
            {
                if (tareGraphValue == null)
                    throw new ArgumentNullException(nameof(tareGraphValue));

                inputVal = tareGraphValue.AdcValue;

                if (tareGraphValue.Voltage.HasValue)
                {
                    if (tareGraphValue.Voltage.Value != 0)
                        supplyVal = tareGraphValue.Voltage.Value;
                }
            }

            public ChartTareTableItem(double inputValue)
            {
                inputVal = inputValue;
            }

            public ChartTareTableItem(double inputValue, double supplyValue)
            {
                inputVal = inputValue;
                supplyVal = supplyValue;
            }

            public ChartTareTableItem()
            { }

            /// <summary>
            /// The parent supplies the error texts and the supply flag; without a parent,
            /// GetPropertyError reports no errors.
            /// </summary>
            public void SetParent(ChartBindingList parent)
            {
                chartBindings = parent;
            }

            public void ResetParent()
            {
                chartBindings = null;
            }

            /// <summary>
            /// Checks run in a fixed order and stop at the first failure; for example, an input of
            /// -1 reports "negative" and never reaches the duplicate check. A row with no parent,
            /// or in an empty list, reports nothing.
            /// </summary>
            public void GetPropertyError(string propertyName,
                                         ErrorInfo info)
            {
                var parent = chartBindings;

                if (parent == null)
                    return;

                if (!chartBindings.Any())
                    return;

                if (propertyName != nameof(inputVal) &&
                    propertyName != nameof(outputVal) &&
                    propertyName != nameof(supplyVal))
                    return;

                if (propertyName == nameof(inputVal))
                {
                    if (!inputVal.HasValue)
                    {
                        info.ErrorType = ErrorType.Critical;

                        info.ErrorText = chartBindings.ErrorMessageCantBeEmpty;
                        return;
                    }
                    if (inputVal.Value < 0)
                    {
                        info.ErrorType = ErrorType.Critical;
                        info.ErrorText = chartBindings.ErrorMessageCantBeNegative;
                        return;
                    }

                    // Another row counts as a duplicate when its input is within 0.01 of this one;
                    // for example, 1.00 and 1.005 collide, while 1.00 and 1.02 do not.
                    var tareTableItem = chartBindings.FirstOrDefault(IsSameInputValue);
                    if (tareTableItem != null)
                    { info.ErrorType = ErrorType.Critical;

                        info.ErrorText = chartBindings.ErrorMessageSameInputValue;
                        return;
                    }
                }

                if (propertyName == nameof(outputVal))
                {
                    if (!outputVal.HasValue)
                    {
                        info.ErrorType = ErrorType.Critical;

                        info.ErrorText = chartBindings.ErrorMessageCantBeEmpty;
                        return;
                    }
                }

                // Supply is checked only while the parent depends on supply; otherwise any supply
                // value passes, null included.
                if (propertyName == nameof(supplyVal))
                    if (chartBindings.DependsOnSupply)
                    {
                        if (!supplyVal.HasValue)
                        {
                            info.ErrorType = ErrorType.Critical;

                            info.ErrorText = chartBindings.ErrorMessageCantBeEmpty;
                            return;
                        }
                        if (supplyVal.Value < 0)
                        {
                            info.ErrorType = ErrorType.Critical;

                            info.ErrorText = chartBindings.ErrorMessageCantBeNegative;
                            return;
                        }

                        // Values from 0 up to, but not including, 0.01 count as zero; for example,
                        // 0.004 reports the "cannot be zero" text rather than passing.
                        if (supplyVal.Value < 0.01)
                        {
                            info.ErrorType = ErrorType.Critical;

                            info.ErrorText = chartBindings.ErrorMessageCantBeZero;
                            return;
                        }
                    }
            }

            protected virtual void OnLineCreated()
            {
                lineCreatedHandler?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// Dispose raises this while the constant line still exists, so subscribers can still
            /// reach the line.
            /// </summary>
            protected virtual void OnLineRemoving()
            {
                lineRemovingHandler?.Invoke(this, EventArgs.Empty);
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Nothing is written back while axisSyncEnabled is true, so changes made during that
            /// window do not overwrite inputVal.
            /// </summary>
            private void OnAxisValueChanged(object sender,
                                            PropertyChangedEventArgs e)
            {
                if (axisSyncEnabled)
                    return;

                // AxisValue is an object, and this unboxing cast throws unless it holds a boxed
                // double.
                var value = (double)ConstantLine.AxisValue;

                // For example, an axis value of 3.14159 stores 3.14 as the input.
                inputVal = RoundToTwoDecimals(value);
            }

            private static double? RoundToTwoDecimals(double? value)
            {
                if (value.HasValue)
                    return Math.Round(value.Value, 2, MidpointRounding.ToEven);

                return null;
            }

            /// <summary>
            /// The isDisposed flag makes repeated calls do nothing. The order matters: subscribers
            /// are notified first, then the line is disposed, then the row detaches from its
            /// parent.
            /// </summary>
            public virtual void Dispose()
            {
                if (isDisposed)
                    return;

                var constantLine = ConstantLine;
                if (constantLine != null)
                {
                    OnLineRemoving();

                    constantLine.Dispose();
                    ResetParent();
                    ConstantLine = null;
                }

                isDisposed = true;
            }

            /// <summary>
            /// The row itself is skipped so that it never flags itself as a duplicate, and rows
            /// with an empty input never match.
            /// </summary>
            private bool IsSameInputValue(ChartTareTableItem cti)
            {
                if (ReferenceEquals(cti, this))
                    return false;

                if (!cti.inputVal.HasValue ||
                    !inputVal.HasValue)
                    return false;
                return Math.Abs(cti.inputVal.Value - inputVal.Value) < 0.01;
            }
        }

        protected partial class ChartBindingList : BindingList<ChartTareTableItem>
        {
            /// <summary>
            /// The owner sets these texts, and each row's GetPropertyError copies them into
            /// ErrorInfo.
            /// </summary>
            public string ErrorMessageCantBeEmpty;
            public string ErrorMessageCantBeNegative;
            public string ErrorMessageCantBeZero;
            public string ErrorMessageSameInputValue;
            public string ErrorMessageHasErrors;

            private EventHandler hasErrorChangedHandler;

            private readonly ISupportLookAndFeel lookAndFeel;

            /// <summary>
            /// The chart's constant line collection; the constructor requires it to be non-null.
            /// </summary>
            private readonly ConstantLineCollection constantLineCollection;

            private bool hasError;
            private bool dependsOnSupply;

            public event EventHandler HasErrorChanged
            {
                add
                {
                    var current = hasErrorChangedHandler;
                    EventHandler previous;
                    do
                    {
                        previous = current;
                        var combined = (EventHandler)Delegate.Combine(previous, value);
                        current = Interlocked.CompareExchange(ref hasErrorChangedHandler, combined, previous);
                    }
                    while (!ReferenceEquals(current, previous));
                }
                remove
                {
                    var current = hasErrorChangedHandler;
                    EventHandler previous;
                    do
                    {
                        previous = current;
                        var reduced = (EventHandler)Delegate.Remove(previous, value);
                        current = Interlocked.CompareExchange(ref hasErrorChangedHandler, reduced, previous);
                    }
                    while (!ReferenceEquals(current, previous));
                }
            }

            /// <summary>
            /// The setter raises HasErrorChanged only when the value actually flips, so repeated
            /// recomputation with the same result stays silent.
            /// </summary>
            public bool HasError
            {
                get => hasError;
                set
                {
                    if (hasError == value)
                        return;

                    hasError = value;
                    OnHasErrorChanged();
                }
            }

            /// <summary>
            /// Rows read this flag on every supply check; setting it does not by itself raise any
            /// notification or re-run validation.
            /// </summary>
            public bool DependsOnSupply
            {
                get => dependsOnSupply;
                set => dependsOnSupply = value;
            }

            public ChartBindingList(ISupportLookAndFeel supportLookAndFeel, ConstantLineCollection constantLineCollection)
            {
                if (supportLookAndFeel == null)
                    throw new ArgumentNullException(nameof(supportLookAndFeel));

                lookAndFeel = supportLookAndFeel;

                if (constantLineCollection == null)
                    throw new ArgumentNullException(nameof(constantLineCollection));

                this.constantLineCollection = constantLineCollection;

                // Every ListChanged event, whether an add, a remove or an item change, recomputes
                // HasError.
                ListChanged += AttachItem;
            }

            void AttachItem(object sender, ListChangedEventArgs e)
            {
                UpdateHasError();
            }

            /// <summary>
            /// Events and the parent are wired before base.InsertItem, so when the base raises
            /// ListChanged, the new row is already subscribed and already has its parent for
            /// validation.
            /// </summary>
            protected override void InsertItem(int index, ChartTareTableItem item)
            {
                if (item == null)
                    throw new ArgumentNullException(nameof(item));

                // Only rows that already own a line get styled here; a row without a line is
                // inserted unstyled.
                if (item.ConstantLine != null)
                    ApplyLineStyle(item);

                item.PropertyChanged += OnItemPropertyChanged;
                item.LineCreated += OnConstantLineCreated;
                item.LineRemoving += OnLineRemoving2;

                item.SetParent(this);

                base.InsertItem(index, item);
            }
        }
    }
}
