/*
 * Shows a read-only grid that lists, for each user, every serial that user holds, with the device
 * name and group looked up by serial. The caller sets Users and ElementInfos before the form
 * loads. The Load handler then flattens them into MatrixItem rows, and the designer code sets up
 * columns with auto-filter rows and cell merging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace AutoGRAPHUserManager.UI
{
	public class DeviceUserMatrix : XtraForm
	{
		/// <summary>
		/// Only the values are read here: each value supplies its Login and its Serials.
		/// </summary>
		internal Dictionary<string, ResponseUser> Users;
		internal Dictionary<int, AGInterfaces.GroupOrElementInfo> ElementInfos;
		private IContainer components = null;
		
		public DeviceUserMatrix()
		{
			InitializeComponent();
		}

		private void DeviceUserMatrix_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// Builds one row per user-serial pair, so a serial held by three users gives three
			// rows. Sorting by serial keeps those rows adjacent, so AllowCellMerge joins their
			// equal cells, and the top alignment shows the merged text at the top.
			gridControl1.DataSource = Users
				.SelectMany(pair => pair.Value.Serials.Select(serial => new MatrixItem(pair.Value, serial, ElementInfos)))
				.OrderBy(item => item.Serial).ThenBy(device => device.DeviceName)
				.ToArray();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Form Designer
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDevice;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSerial;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnUser;

		private void InitializeComponent()
		{
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDevice = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnSerial = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
			((ISupportInitialize)gridControl1).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			SuspendLayout();
			// 
			// gridControl1
			// 
			gridControl1.Dock = DockStyle.Fill;
			gridControl1.Location = new System.Drawing.Point(0, 0);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.Size = new System.Drawing.Size(838, 455);
			gridControl1.TabIndex = 0;
			gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				gridView1
			});
			// 
			// gridView1
			// 
			gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				gridColumn4,
				gridColumnDevice,
				gridColumnSerial,
				gridColumnUser
			});
			gridView1.Name = "gridView1";
			gridView1.GridControl = gridControl1;
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsView.AllowCellMerge = true;
			gridView1.OptionsView.ShowAutoFilterRow = true;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowIndicator = false;
			// 
			// gridColumnSerial
			// 
			gridColumnSerial.Caption = "Serial";
			gridColumnSerial.FieldName = "Serial";
			gridColumnSerial.Name = "gridColumnSerial";
			gridColumnSerial.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			gridColumnSerial.Visible = true;
			gridColumnSerial.VisibleIndex = 0;
			gridColumnSerial.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			gridColumnSerial.AppearanceCell.Options.UseTextOptions = true;
			// 
			// gridColumnDevice
			// 
			gridColumnDevice.Caption = "Device";
			gridColumnDevice.FieldName = "DeviceName";
			gridColumnDevice.Name = "gridColumnDevice";
			gridColumnDevice.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			gridColumnDevice.Visible = true;
			gridColumnDevice.VisibleIndex = 1;
			gridColumnDevice.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			gridColumnDevice.AppearanceCell.Options.UseTextOptions = true;
			// 
			// gridColumn4
			// 
			gridColumn4.Caption = "Group";
			gridColumn4.FieldName = "DeviceGroup";
			gridColumn4.Name = "gridColumn4";
			gridColumn4.Visible = true;
			gridColumn4.VisibleIndex = 2;
			gridColumn4.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			gridColumn4.AppearanceCell.Options.UseTextOptions = true;
			// 
			// gridColumnUser
			// 
			gridColumnUser.Caption = "User";
			gridColumnUser.FieldName = "User";
			gridColumnUser.Name = "gridColumnUser";
			gridColumnUser.Visible = true;
			gridColumnUser.VisibleIndex = 3;
			gridColumnUser.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			gridColumnUser.AppearanceCell.Options.UseTextOptions = true;
			// 
			// DeviceUserMatrix
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(838, 455);
			Controls.Add(gridControl1);
			Name = "DeviceUserMatrix";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Serials-Users by device";
			Load += DeviceUserMatrix_Load;
			((ISupportInitialize)gridControl1).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			ResumeLayout(false);
		}

#endregion

	}

	public class MatrixItem
	{
		public int Serial { get; private set; }
		public string DeviceName { get; private set; }
		public string DeviceGroup { get; private set; }
		public string User { get; private set; }

		internal MatrixItem(ResponseUser user, int serial, Dictionary<int, AGInterfaces.GroupOrElementInfo> namesDict)
		{
			// Clears the top bit so Serial is never negative; for example, a stored -2147483643
			// (0x80000005) becomes 5. The masked value is also the key used for the lookup below.
			this.Serial = serial & 0x7FFFFFFF;
			this.User = user.Login;
			// Serials missing from the dictionary leave DeviceName and DeviceGroup null, so only
			// Serial and User are filled.
			if (!namesDict.ContainsKey(Serial))
				return;
			AGInterfaces.GroupOrElementInfo device = namesDict[Serial];
			this.DeviceName = device.Name;
			this.DeviceGroup = device.GroupPath;
		}
	}
}
