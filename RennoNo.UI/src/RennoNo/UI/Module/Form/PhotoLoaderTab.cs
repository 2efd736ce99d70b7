using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace RennoNo.UI.Module.Form
{
	/// <summary>
	/// One tab of the photo loader: the devices of the servers signed in to (serial number), beside the list of their
	/// photos of the tab's kind. Its splitter and column layout are shared by the panel through its events.
	/// </summary>
	internal class PhotoLoaderTab : XtraUserControl
	{
		private readonly SplitContainerControl split = new SplitContainerControl { Dock = DockStyle.Fill };
		private readonly GridControl deviceGrid = new GridControl { Dock = DockStyle.Fill };
		private readonly GridView deviceView = new GridView();
		private readonly GridControl photoGrid = new GridControl { Dock = DockStyle.Fill };
		private ServerDeviceProvider deviceProvider;

		public event EventHandler SplitterPositionChanged;
		public event EventHandler<ColumnPositionChangedEventArgs> ColumnPositionChanged;
		public event EventHandler<ColumnWidthChangedEventsArgs> ColumnWidthChanged;

		public PhotoLoaderTab(PhotoLoaderKind kind, bool showAllDevices)
		{
			Kind = kind;
			ShowAllDevices = showAllDevices;
			Dock = DockStyle.Fill;
			deviceGrid.MainView = deviceView;
			deviceView.Columns.Add(new GridColumn { Name = "SerialNumber", FieldName = "SerialNumber", Caption = "SerialNumber", Visible = true, VisibleIndex = 0 });
			split.Panel1.Controls.Add(deviceGrid);
			split.Panel2.Controls.Add(photoGrid);
			split.SplitterMoved += (sender, e) => SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
			deviceView.ColumnWidthChanged += (sender, e) => ColumnWidthChanged?.Invoke(this, new ColumnWidthChangedEventsArgs(e.Column.Name, e.Column.Width));
			deviceView.ColumnPositionChanged += (sender, e) => ColumnPositionChanged?.Invoke(this,
				new ColumnPositionChangedEventArgs(deviceView.Columns.Cast<GridColumn>().ToDictionary(c => c.Name, c => c.VisibleIndex)));
			Controls.Add(split);
		}

		public PhotoLoaderKind Kind { get; }

		/// <summary>Whether devices with no photo of the tab's kind are listed too.</summary>
		public bool ShowAllDevices { get; }

		public IAutoGRAPHShell Shell { get; set; }

		public ServerDeviceProvider DeviceProvider
		{
			get => deviceProvider;
			set
			{
				deviceProvider = value;
				deviceGrid.DataSource = value?.ServerKits.SelectMany(kit => kit.Devices).ToList();
			}
		}

		public int SplitterPosition
		{
			get => split.SplitterPosition;
			set => split.SplitterPosition = value;
		}

		public void SetColumnsPositions(Dictionary<string, int> columnsPositions)
		{
			if (columnsPositions == null)
				return;
			foreach (GridColumn column in deviceView.Columns)
				if (columnsPositions.TryGetValue(column.Name, out int visibleIndex))
					column.VisibleIndex = visibleIndex;
		}

		public void SetColumnWidth(string columnName, int width)
		{
			foreach (GridColumn column in deviceView.Columns)
				if (column.Name == columnName)
					column.Width = width;
		}
	}

	public partial class PhotoLoaderPanel
	{
		/// <summary>A tab of the kind, handed the panel's shell and device provider, its layout changes shared.</summary>
		private PhotoLoaderTab CreateTab(PhotoLoaderKind kind, bool showAllDevices)
		{
			var tab = new PhotoLoaderTab(kind, showAllDevices) { Shell = shell, DeviceProvider = deviceProvider };
			tab.SplitterPositionChanged += Tab_SplitterPositionChanged;
			tab.ColumnPositionChanged += Tab_ColumnPositionChanged;
			tab.ColumnWidthChanged += Tab_ColumnWidthChanged;
			return tab;
		}
	}
}
