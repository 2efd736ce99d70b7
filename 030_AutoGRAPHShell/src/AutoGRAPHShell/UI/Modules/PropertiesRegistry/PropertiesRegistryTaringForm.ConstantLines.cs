/*
 * Draws chart constant lines for a taring table and links each line to the table row that owns it,
 * keeping both in step with the form's grid. Each ChartTareTableItem holds at most one
 * SelectableNotifiableConstantLine, placed at its input value. Setting inputVal creates, moves or
 * disposes that line, and the line's AxisValue setter relabels it and raises PropertyChanged.
 * Selection and base color change only how the line is drawn. The form's helpers turn a grid row
 * handle into a data-source index and then into that row's line in bindingList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using Polenter.Serialization;
using DashStyle = DevExpress.XtraCharts.DashStyle;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry;

public partial class PropertiesRegistryTaringForm : XtraForm
{
	/// <summary>
	/// A chart constant line that reports changes to its axis value through INotifyPropertyChanged.
	/// </summary>
	protected class NotifiableConstantLine : ConstantLine, IConstantLine, IAxisValueContainer, INotifyPropertyChanged
	{
		private const string valueFormat = "N2";

		private PropertyChangedEventHandler? propertyChangedHandler;

		/// <summary>
		/// The add and remove accessors swap the handler list with Interlocked.CompareExchange and
		/// retry until no other thread has replaced it in between, so concurrent subscriptions are
		/// not lost.
		/// </summary>
		public event PropertyChangedEventHandler? PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = default(PropertyChangedEventHandler);
				PropertyChangedEventHandler currentlyHandledEvent = propertyChangedHandler;
				while (true)
				{
					PropertyChangedEventHandler propertyChangedEventHandler2 = currentlyHandledEvent;
					propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					PropertyChangedEventHandler propertyChangedEventHandler3 = Interlocked.CompareExchange(ref propertyChangedHandler, propertyChangedEventHandler, propertyChangedEventHandler2);
					if (propertyChangedEventHandler3 == propertyChangedEventHandler2)
					{
						break;
					}
					currentlyHandledEvent = propertyChangedEventHandler3;
				}
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = default(PropertyChangedEventHandler);
				PropertyChangedEventHandler currentlyHandledEvent = propertyChangedHandler;
				while (true)
				{
					PropertyChangedEventHandler propertyChangedEventHandler2 = currentlyHandledEvent;
					propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					PropertyChangedEventHandler propertyChangedEventHandler3 = Interlocked.CompareExchange(ref propertyChangedHandler, propertyChangedEventHandler, propertyChangedEventHandler2);
					if (propertyChangedEventHandler3 == propertyChangedEventHandler2)
					{
						break;
					}
					currentlyHandledEvent = propertyChangedEventHandler3;
				}
			}
		}

		public new object AxisValue
		{
			get
			{
				return base.AxisValue;
			}
			set
			{
				// The value must be a boxed double, or the cast throws. N2 gives two decimals with
				// group separators, for example 1234.567 becomes "1,234.57" under an English
				// culture, and that text is used for both the title and the name.
				string text = ((double)value).ToString("N2");
				((ConstantLineTitle)base.Title).Text = text;
				// Title and name are refreshed before the equality check, so they follow every
				// assignment even when no notification is raised.
				base.Name = text;
				if (base.AxisValue == value)
				{
					return;
				}
				base.AxisValue = value;
				OnPropertyChanged("AxisValue");
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The handler is copied to a local so that an unsubscribe on another thread between
			// the null check and the call cannot cause a null invocation.
			PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Adds a selected state that switches the line between a highlighted look and a muted look,
	/// both derived from BaseColor.
	/// </summary>
	protected class SelectableNotifiableConstantLine : NotifiableConstantLine
	{
		private bool isSelected;

		private Color baseColor;

		public bool Selected
		{
			get
			{
				return isSelected;
			}
			set
			{
				// Returning on an equal value avoids restyling the line on a redundant assignment.
				if (isSelected == value)
				{
					return;
				}
				isSelected = value;
				ApplyStyle();
			}
		}

		public Color BaseColor
		{
			get
			{
				return baseColor;
			}
			set
			{
				if (baseColor == value)
				{
					return;
				}
				baseColor = value;
				ApplyStyle();
			}
		}

		public SelectableNotifiableConstantLine()
		{
			// Starting from the default control text color gives the line a visible color. The
			// explicit ApplyStyle call afterwards applies the unselected style even if the setter
			// returned early.
			BaseColor = Control.DefaultForeColor;
			ApplyStyle();
		}

		/// <summary>
		/// A selected line is drawn with thickness 2, solid, in BaseColor. An unselected line is
		/// drawn with thickness 1, dashed, at alpha 150 of 255, which is about 59 percent opaque.
		/// The title text takes the same color, so the label always matches its line.
		/// </summary>
		private void ApplyStyle()
		{
			if (isSelected)
			{
				base.LineStyle.Thickness = 2;
				base.LineStyle.DashStyle = DashStyle.Solid;
				base.Color = BaseColor;
			}
			else
			{
				base.LineStyle.Thickness = 1;
				base.LineStyle.DashStyle = DashStyle.Dash;
				base.Color = Color.FromArgb(150, BaseColor);
			}
			((TitleBase)base.Title).TextColor = base.Color;
		}
	}

	protected partial class ChartTareTableItem : TareTableItem, INotifyPropertyChanged, IDisposable, IDXDataErrorInfo
	{
		/// <summary>
		/// Tolerances of 0.01, the same step as the two-decimal rounding applied to the stored
		/// values.
		/// </summary>
		public const double InputValueEpsilon = 0.01;
		public const double SupplyValueEpsilon = 0.01;

		private PropertiesRegistryTaringForm.ChartBindingList chartBindings;

		/// <summary>
		/// True only while inputVal is pushing its new value into the existing line's AxisValue.
		/// </summary>
		private bool axisSyncEnabled;

		private bool isDisposed;

		private bool errorFlag;

		private PropertyChangedEventHandler? propertyChangedHandler;

		/// <summary>
		/// The chart line for this row, present only while inputVal holds a value.
		/// </summary>
		private PropertiesRegistryTaringForm.SelectableNotifiableConstantLine? constantLine;

		private EventHandler? lineCreatedHandler;

		private EventHandler lineRemovingHandler;

		public event PropertyChangedEventHandler? PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = default(PropertyChangedEventHandler);
				PropertyChangedEventHandler currentlyHandledEvent = propertyChangedHandler;
				while (true)
				{
					PropertyChangedEventHandler propertyChangedEventHandler2 = currentlyHandledEvent;
					propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					PropertyChangedEventHandler propertyChangedEventHandler3 = Interlocked.CompareExchange(ref propertyChangedHandler, propertyChangedEventHandler, propertyChangedEventHandler2);
					if (propertyChangedEventHandler3 == propertyChangedEventHandler2)
					{
						break;
					}
					currentlyHandledEvent = propertyChangedEventHandler3;
				}
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = default(PropertyChangedEventHandler);
				PropertyChangedEventHandler currentlyHandledEvent = propertyChangedHandler;
				while (true)
				{
					PropertyChangedEventHandler propertyChangedEventHandler2 = currentlyHandledEvent;
					propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					PropertyChangedEventHandler propertyChangedEventHandler3 = Interlocked.CompareExchange(ref propertyChangedHandler, propertyChangedEventHandler, propertyChangedEventHandler2);
					if (propertyChangedEventHandler3 == propertyChangedEventHandler2)
					{
						break;
					}
					currentlyHandledEvent = propertyChangedEventHandler3;
				}
			}
		}

		/// <summary>
		/// Kept out of serialization because the line is a chart object, and inputVal creates one
		/// when a value is assigned.
		/// </summary>
		[ExcludeFromSerialization]
		public PropertiesRegistryTaringForm.SelectableNotifiableConstantLine? ConstantLine
		{
			get
			{
				return constantLine;
			}
			private set
			{
				constantLine = value;
			}
		}

		public override double? inputVal
		{
			get
			{
				return base.inputVal;
			}
			set
			{
				double? num = base.inputVal;
				double? num2 = value;
				// The incoming value is compared before rounding. An equal value, including null
				// against null, returns without touching the line or raising notifications.
				if (num.GetValueOrDefault() == num2.GetValueOrDefault() && num.HasValue == num2.HasValue)
				{
					return;
				}
				base.inputVal = RoundToTwoDecimals(value);
				num2 = base.inputVal;
				// Clearing the value raises the removing notification while ConstantLine still
				// refers to the line, then disposes the line and drops the reference.
				if (!num2.HasValue)
				{
					OnLineRemoving();
					((ChartElement)ConstantLine).Dispose();
					ConstantLine = null;
				}
				else if (ConstantLine == null)
				{
					num2 = base.inputVal;
					CreateConstantLine(num2.Value);
				}
				else
				{
					// Otherwise the existing line is moved, and the flag stays set only for the
					// duration of that update.
					axisSyncEnabled = true;
					PropertiesRegistryTaringForm.SelectableNotifiableConstantLine constantLine = ConstantLine;
					num2 = base.inputVal;
					constantLine.AxisValue = num2.Value;
					axisSyncEnabled = false;
				}
				OnPropertyChanged(global::StringResolver.Decode("", 59160));
			}
		}

		public override double? outputVal
		{
			get
			{
				return base.outputVal;
			}
			set
			{
				double? num = base.outputVal;
				double? num2 = value;
				if (num.GetValueOrDefault() == num2.GetValueOrDefault() && num.HasValue == num2.HasValue)
				{
					return;
				}
				// The value is stored through RoundToTwoDecimals, while the check above compares
				// against the unrounded incoming value.
				base.outputVal = RoundToTwoDecimals(value);
				OnPropertyChanged(global::StringResolver.Decode("", 61752));
			}
		}

		public override double? supplyVal
		{
			get
			{
				return base.supplyVal;
			}
			set
			{
				double? num = base.supplyVal;
				double? num2 = value;
				if (num.GetValueOrDefault() == num2.GetValueOrDefault() && num.HasValue == num2.HasValue)
				{
					return;
				}
				base.supplyVal = RoundToTwoDecimals(value);
				OnPropertyChanged(global::StringResolver.Decode("", 59199));
			}
		}

		/// <summary>
		/// The notification is raised only when the flag actually flips.
		/// </summary>
		public bool HasError
		{
			get
			{
				return errorFlag;
			}
			private set
			{
				if (errorFlag == value)
				{
					return;
				}
				errorFlag = value;
				OnPropertyChanged(global::StringResolver.Decode("", 60653));
			}
		}

		/// <summary>
		/// Uses the same compare-and-retry subscription scheme as PropertyChanged.
		/// </summary>
		public event EventHandler? LineCreated
		{
			add
			{
				EventHandler eventHandler = default(EventHandler);
				EventHandler currentlyHandledEvent = lineCreatedHandler;
				while (true)
				{
					EventHandler eventHandler2 = currentlyHandledEvent;
					eventHandler = (EventHandler)Delegate.Combine(eventHandler2, value);
					EventHandler eventHandler3 = Interlocked.CompareExchange(ref lineCreatedHandler, eventHandler, eventHandler2);
					if (eventHandler3 == eventHandler2)
					{
						break;
					}
					currentlyHandledEvent = eventHandler3;
				}
			}
			remove
			{
				EventHandler eventHandler = default(EventHandler);
				EventHandler currentlyHandledEvent = lineCreatedHandler;
				while (true)
				{
					EventHandler eventHandler2 = currentlyHandledEvent;
					eventHandler = (EventHandler)Delegate.Remove(eventHandler2, value);
					EventHandler eventHandler3 = Interlocked.CompareExchange(ref lineCreatedHandler, eventHandler, eventHandler2);
					if (eventHandler3 == eventHandler2)
					{
						break;
					}
					currentlyHandledEvent = eventHandler3;
				}
			}
		}
	}

	/// <summary>
	/// Runs the selection timer's tick handler once at load instead of waiting for the first tick.
	/// </summary>
	private void OnFormLoad2(object? sender, EventArgs args)
	{
		OnSelectionTimerTick();
	}

	/// <summary>
	/// Converts a grid row handle, which follows the view's sorting and grouping, into the row's
	/// index in the underlying data source.
	/// </summary>
	private int GetSourceRowIndex(int rowHandle)
	{
		return ((ColumnView)gridView).GetDataSourceRowIndex(rowHandle);
	}

	/// <summary>
	/// The index is a data-source index, such as one returned by GetSourceRowIndex. The result is
	/// null when that row has no input value.
	/// </summary>
	private SelectableNotifiableConstantLine GetConstantLine(int index)
	{
		return bindingList[index].ConstantLine;
	}
}
