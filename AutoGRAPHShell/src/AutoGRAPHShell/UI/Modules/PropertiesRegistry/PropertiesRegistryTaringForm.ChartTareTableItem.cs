/*
 * Models calibration (tare) table rows that can each be mirrored by a chart constant line, plus
 * the binding list that holds them and supplies their validation messages and settings. A row
 * validates itself through the DevExpress IDXDataErrorInfo interface against its parent list, so
 * SetParent must be called first; with no parent, or an empty parent list, no errors are reported.
 * Any property change on the row's line writes the line's rounded axis value back into inputVal
 * unless isUpdating is set. Dispose raises LineRemoving before it detaches the row and disposes
 * the line.
 */
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.StartForm;
using BINParser;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryTaringForm : XtraForm
	{
		protected partial class ChartTareTableItem : TareTableItem, INotifyPropertyChanged, DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo, IDisposable
		{
			/// <summary>
			/// The accessors retry Interlocked.CompareExchange until the field still holds the
			/// delegate read before combining, so concurrent subscribe and unsubscribe calls cannot
			/// overwrite each other's handlers.
			/// </summary>
			public event EventHandler LineRemoving
			{
				add
				{
					EventHandler currentHandler = this.lineRemoving;
					EventHandler expectedHandler;
					do
					{
						expectedHandler = currentHandler;
						EventHandler combinedHandler = (EventHandler)Delegate.Combine(expectedHandler, value);
						currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.lineRemoving, combinedHandler, expectedHandler);
					}
					while (currentHandler != expectedHandler);
				}
				remove
				{
					EventHandler currentHandler = this.lineRemoving;
					EventHandler expectedHandler;
					do
					{
						expectedHandler = currentHandler;
						EventHandler remainingHandler = (EventHandler)Delegate.Remove(expectedHandler, value);
						currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.lineRemoving, remainingHandler, expectedHandler);
					}
					while (currentHandler != expectedHandler);
				}
			}


			/// <summary>
			/// Copies only the three values; the new row has no parent and no constant line.
			/// </summary>
			public ChartTareTableItem(TareTableItem tareTableItem)
			{
				this.inputVal = tareTableItem.inputVal;
				this.outputVal = tareTableItem.outputVal;
				this.supplyVal = tareTableItem.supplyVal;
			}

			/// <summary>
			/// Supply stays null when Voltage is missing or exactly 0, so the row fails supply
			/// validation if the list depends on supply; outputVal is left empty.
			/// </summary>
			internal ChartTareTableItem(TareGraphValue item)
			{
				if (item == null)
				{
					throw new ArgumentNullException("item");
				}
				this.inputVal = new double?(item.AdcValue);
				if (item.Voltage.HasValue && item.Voltage.Value != 0.0)
				{
					this.supplyVal = new double?(item.Voltage.Value);
				}
			}

			public ChartTareTableItem(double inputValue)
			{
				this.inputVal = new double?(inputValue);
			}

			public ChartTareTableItem(double inputValue, double supplyValue)
			{
				this.inputVal = new double?(inputValue);
				this.supplyVal = new double?(supplyValue);
			}

			public ChartTareTableItem()
			{
			}

			public void SetParent(ChartBindingList parent)
			{
				this.itemList = parent;
			}

			public void ResetParent()
			{
				this.itemList = null;
			}

			/// <summary>
			/// Returns with info untouched for any property other than inputVal, outputVal or
			/// supplyVal. inputVal must be present, non-negative and unique within 0.01. outputVal
			/// must only be present. supplyVal is checked only when DependsOnSupply is set: for
			/// example 0.005 passes the negative check but is below 0.01 and gets the zero message.
			/// </summary>
			public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				if (this.itemList != null && this.itemList.Any<ChartTareTableItem>())
				{
					if (!(propertyName == "inputVal"))
					{
						if (propertyName != "outputVal")
						{
							if (propertyName != "supplyVal")
							{
								return;
							}
							if (!this.itemList.DependsOnSupply)
							{
								return;
							}
							if (this.supplyVal == null)
							{
								info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
								info.ErrorText = this.itemList.ErrorMessageCantBeEmpty;
								return;
							}
							if (this.supplyVal.Value < 0.0)
							{
								info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
								info.ErrorText = this.itemList.ErrorMessageCantBeNegative;
								return;
							}
							if (this.supplyVal.Value < 0.01)
							{
								info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
								info.ErrorText = this.itemList.ErrorMessageCantBeZero;
							}
						}
						else if (this.outputVal == null)
						{
							info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
							info.ErrorText = this.itemList.ErrorMessageCantBeEmpty;
							return;
						}
					}
					else
					{
						if (this.inputVal == null)
						{
							info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
							info.ErrorText = this.itemList.ErrorMessageCantBeEmpty;
							return;
						}
						if (this.inputVal.Value < 0.0)
						{
							info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
							info.ErrorText = this.itemList.ErrorMessageCantBeNegative;
							return;
						}
						// HasSameInputValue skips this row itself, so with inputs 1.0 and 1.004
						// (difference 0.004) both rows are flagged.
						if (this.itemList.FirstOrDefault(this.HasSameInputValue) != null)
						{
							info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
							info.ErrorText = this.itemList.ErrorMessageSameInputValue;
						}
					}
				}
			}

			/// <summary>
			/// Checks supplyVal, then inputVal, then outputVal, stopping at the first failure, and
			/// puts only the list's generic message into info. HasError is recomputed on every
			/// call, and info is left untouched when the row is valid. itemList cannot be null at
			/// the message line, because GetPropertyError reports nothing without a parent.
			/// </summary>
			public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
				this.GetPropertyError("supplyVal", errorInfo);
				if (errorInfo.ErrorType == DevExpress.XtraEditors.DXErrorProvider.ErrorType.None)
				{
					this.GetPropertyError("inputVal", errorInfo);
				}
				if (errorInfo.ErrorType == DevExpress.XtraEditors.DXErrorProvider.ErrorType.None)
				{
					this.GetPropertyError("outputVal", errorInfo);
				}
				this.HasError = (errorInfo.ErrorType != DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
				if (this.HasError)
				{
					info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
					info.ErrorText = this.itemList.ErrorMessageHasErrors;
				}
			}

			/// <summary>
			/// The change handler is attached before LineCreated is raised, so a subscriber that
			/// moves the line already updates inputVal.
			/// </summary>
			private void CreateConstantLine(double axisValue)
			{
				this.ConstantLine = new SelectableNotifiableConstantLine
				{
					AxisValue = axisValue
				};
				this.ConstantLine.PropertyChanged += this.OnConstantLinePropertyChanged;
				this.OnLineCreated();
			}

			/// <summary>
			/// The line's AxisValue is read whatever property changed. isUpdating blocks the
			/// write-back while the row itself is moving its line, which avoids a feedback loop.
			/// </summary>
			private void OnConstantLinePropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				if (this.isUpdating)
				{
					return;
				}
				double axisValue = (double)this.ConstantLine.AxisValue;
				// Rounds to two decimals with banker's rounding, for example an axis value of
				// 2.125 becomes 2.12.
				this.inputVal = ChartTareTableItem.RoundValue(new double?(axisValue));
			}

			protected virtual void OnLineCreated()
			{
				EventHandler lineCreated = this.lineCreated;
				if (lineCreated != null)
				{
					lineCreated(this, EventArgs.Empty);
				}
			}

			protected virtual void OnLineRemoving()
			{
				EventHandler lineRemoving = this.lineRemoving;
				if (lineRemoving != null)
				{
					lineRemoving(this, EventArgs.Empty);
				}
			}

			protected virtual void OnPropertyChanged(string propertyName)
			{
				PropertyChangedEventHandler propertyChanged = this.propertyChanged;
				if (propertyChanged != null)
				{
					propertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

			/// <summary>
			/// A null value passes through as null.
			/// </summary>
			private static double? RoundValue(double? source)
			{
				if (source != null)
				{
					return new double?(Math.Round(source.Value, 2, MidpointRounding.ToEven));
				}
				return null;
			}

			/// <summary>
			/// isDirty makes every call after the first a no-op, and it is set even when the row
			/// never had a line. LineRemoving is raised while ConstantLine is still set, so
			/// handlers can still reach the line before it is disposed and cleared.
			/// </summary>
			public virtual void Dispose()
			{
				if (this.isDirty)
				{
					return;
				}
				SelectableNotifiableConstantLine constantLine = this.ConstantLine;
				if (constantLine != null)
				{
					this.OnLineRemoving();
					this.ResetParent();
					((ChartElement)this.ConstantLine).Dispose();
					this.ConstantLine = null;
				}
				this.isDirty = true;
			}

			/// <summary>
			/// Rows with an empty inputVal never count as duplicates.
			/// </summary>
			private bool HasSameInputValue(ChartTareTableItem t)
			{
				return t != this && (t.inputVal != null && this.inputVal != null && Math.Abs(t.inputVal.Value - this.inputVal.Value) < 0.01);
			}
		}

		protected partial class ChartBindingList : BindingList<ChartTareTableItem>
		{
			/// <summary>
			/// These message strings are assigned by the list's owner and copied into the error
			/// info by rows that reference this list as parent.
			/// </summary>
			public string ErrorMessageCantBeEmpty;

			public string ErrorMessageCantBeNegative;

			public string ErrorMessageCantBeZero;

			public string ErrorMessageSameInputValue;

			public string ErrorMessageHasErrors;

			private EventHandler hasErrorChangedHandler;

			private readonly DevExpress.LookAndFeel.ISupportLookAndFeel lookAndFeel;

			private readonly ConstantLineCollection constantLines;

			public event EventHandler HasErrorChanged
			{
				add
				{
					EventHandler currentHandler = this.hasErrorChangedHandler;
					EventHandler expectedHandler;
					do
					{
						expectedHandler = currentHandler;
						EventHandler combinedHandler = (EventHandler)Delegate.Combine(expectedHandler, value);
						currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.hasErrorChangedHandler, combinedHandler, expectedHandler);
					}
					while (currentHandler != expectedHandler);
				}
				remove
				{
					EventHandler currentHandler = this.hasErrorChangedHandler;
					EventHandler expectedHandler;
					do
					{
						expectedHandler = currentHandler;
						EventHandler remainingHandler = (EventHandler)Delegate.Remove(expectedHandler, value);
						currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.hasErrorChangedHandler, remainingHandler, expectedHandler);
					}
					while (currentHandler != expectedHandler);
				}
			}

			/// <summary>
			/// HasErrorChanged is raised only when the value actually changes, so setting the same
			/// state again raises nothing.
			/// </summary>
			public bool HasError
			{
				get
				{
					return this.errorState;
				}
				set
				{
					if (this.errorState != value)
					{
						this.errorState = value;
						this.OnHasErrorChanged();
					}
				}
			}

			/// <summary>
			/// When false, rows skip supplyVal validation entirely. Changing the flag raises no
			/// notification, so existing errors show the new rule only when validation runs again.
			/// </summary>
			public bool DependsOnSupply
			{
				get
				{
					return this.dependsOnSupplyFlag;
				}
				set
				{
					this.dependsOnSupplyFlag = value;
				}
			}

			private bool errorState;

			private bool dependsOnSupplyFlag;
		}
	}
}
