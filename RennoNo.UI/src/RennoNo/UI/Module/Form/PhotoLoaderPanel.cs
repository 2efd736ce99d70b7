/*
 * Hosts two photo tabs, truck photos and other photos, in one tab control and keeps their splitter
 * position, column order and column widths the same by holding one copy of each in fields. The
 * layout comes from ViewSettings.PhotoFormSettings when GetControlSettings fires and is written
 * back when SetControlSettings fires. The tabs are built on Load, and ApplyLayout does nothing
 * before then, so settings that arrive earlier are only stored and are applied once the tabs
 * exist. A change reported by one tab updates the shared field and is pushed to every tab, and
 * visibility changes reapply the whole layout.
 */
using System ;
using System.Linq ;
using System.Collections.Generic ;
using AGInterfaces.Extenders ;
using AGInterfaces.UI ;
using RennoNo.Module.Settings ;

namespace RennoNo.UI.Module.Form
{
	public partial class PhotoLoaderPanel : ModuleControl
	{
		private IAutoGRAPHShell shell ;
		private ServerDeviceProvider deviceProvider ;
		private bool otherTabFlag ;
		private PhotoLoaderTab truckPhotoTab ;
		private PhotoLoaderTab otherPhotoTab ;
		private IList<PhotoLoaderTab> tabs ;
		private int splitterPosition ;
		private Dictionary<string , int> columnsPositions ;
		private Dictionary<string , int> columnsWidths ;
		private System.ComponentModel.IContainer components ;
		private DevExpress.XtraTab.XtraTabControl tabControl ;
		private DevExpress.XtraTab.XtraTabPage truckPhotoPage ;
		private DevExpress.XtraTab.XtraTabPage otherPhotoPage ;
		
		internal IAutoGRAPHShell Shell
		{
			// Forwards the shell to tabs that already exist; before Load the value is only kept in
			// the field.
			set
			{
				shell = value ;
				if ( truckPhotoTab != null )
				{
					truckPhotoTab.Shell = shell ;
				}
				if ( otherPhotoTab != null )
				{
					otherPhotoTab.Shell = shell ;
				}
			}
		}
		
		internal ServerDeviceProvider DeviceProvider
		{
			// Forwards the provider to tabs that already exist; before Load it is only kept in the
			// field.
			set
			{
				deviceProvider = value ;
				if ( truckPhotoTab != null )
				{
					truckPhotoTab.DeviceProvider = deviceProvider ;
				}
				if ( otherPhotoTab != null )
				{
					otherPhotoTab.DeviceProvider = deviceProvider ;
				}
			}
		}
		
		public PhotoLoaderPanel ()
		{
			InitializeComponent () ;
			otherTabFlag = false ;
		}
		
		private void PhotoLoaderPanel_Load (object sender , System.EventArgs e)
		{
			truckPhotoTab = CreateTab (PhotoLoaderKind.TruckPhoto , false) ;
			// The constructor sets otherTabFlag to false, so this tab gets true only if the flag
			// is changed before Load.
			otherPhotoTab = CreateTab (PhotoLoaderKind.OtherPhoto , otherTabFlag) ;
			truckPhotoPage.Controls.Add (truckPhotoTab) ;
			otherPhotoPage.Controls.Add (otherPhotoTab) ;
			// Order matters: tabs[0] is the truck tab, whose splitter position SetSplitterPosition
			// reads when the stored value is -1.
			tabs = new PhotoLoaderTab []{ truckPhotoTab , otherPhotoTab } ;
			// Applies any settings received before the tabs existed.
			ApplyLayout () ;
		}
		
		private void PhotoLoaderPanel_GetControlSettings (object sender , ControlSettingsEventArgs e)
		{
			// Only stores the values; ApplyLayout returns at once if the tabs are not built yet.
			var settings = e.SettingsObject.To < ViewSettings >().PhotoFormSettings ;
			splitterPosition = settings.SplitterPosition ;
			columnsPositions = settings.ColumnsPositions ;
			columnsWidths = settings.ColumnsWidths ;
			ApplyLayout () ;
		}
		
		private void PhotoLoaderPanel_SetControlSettings (object sender , ControlSettingsEventArgs e)
		{
			var settings = e.SettingsObject.To < ViewSettings >().PhotoFormSettings ;
			settings.SplitterPosition = splitterPosition ;
			settings.ColumnsPositions = columnsPositions ;
			settings.ColumnsWidths = columnsWidths ;
		}
		
		private void Tab_SplitterPositionChanged (object sender , System.EventArgs e)
		{
			var tab = sender as PhotoLoaderTab ;
			// Returns when the sender is not a PhotoLoaderTab.
			if (!( ! ( tab == null ) ))
			{
				return ;
			}
			splitterPosition = tab.SplitterPosition ;
			// The new position goes to every tab, including the one that raised the event.
			SetSplitterPosition (splitterPosition) ;
		}
		
		private void Tab_ColumnPositionChanged (object sender , ColumnPositionChangedEventArgs e)
		{
			columnsPositions = e.ColumnsPositions ;
			SetColumnsPositions (columnsPositions) ;
		}
		
		private void Tab_ColumnWidthChanged (object sender , ColumnWidthChangedEventsArgs e)
		{
			// Adds or overwrites the width for this column, so each name appears at most once and
			// the last reported width wins.
			var exists = columnsWidths.ContainsKey (e.ColumnName) ;
			if (exists)
			{
				columnsWidths [e.ColumnName] = e.ColumnWidth ;
			}
			else
			{
				columnsWidths.Add (e.ColumnName , e.ColumnWidth) ;
			}
			SetColumnWidth (e.ColumnName , e.ColumnWidth) ;
		}
		
		private void ApplyLayout ()
		{
			// Proceeds only when the tabs list exists and is non-empty, so this is safe to call
			// from events that fire before Load.
			if (!( ! ( tabs == null ) && ( tabs.Any () ) ))
			{
				return ;
			}
			SetSplitterPosition (splitterPosition) ;
			SetColumnsPositions (columnsPositions) ;
			SetColumnsWidths (columnsWidths) ;
		}
		
		/// <summary>
		/// Shares one splitter position across both tabs. A stored value of -1 is replaced with the
		/// first tab's current position, and the tabs then receive that position.
		/// </summary>
		private void SetSplitterPosition (int position)
		{
			// Tests the field rather than the parameter. For example, if the settings hold -1 and
			// the truck tab sits at 200, the field becomes 200 and every tab is set to 200.
			if ( splitterPosition == - 1 )
			{
				splitterPosition = tabs [0].SplitterPosition ;
				position = splitterPosition ;
			}
			foreach ( var tab in tabs )
			{
				var value = position ;
				tab.SplitterPosition = value ;
			}
		}
		
		private void SetColumnsPositions (Dictionary < string , int > positions)
		{
			// Every tab receives the same dictionary instance.
			foreach ( var tab in tabs )
			{
				var value = positions ;
				tab.SetColumnsPositions (value) ;
			}
		}
		
		private void SetColumnsWidths (Dictionary < string , int > widths)
		{
			// Each stored width is applied to every tab through SetColumnWidth.
			foreach ( var pair in widths )
			{
				SetColumnWidth (pair.Key , pair.Value) ;
			}
		}
		
		private void SetColumnWidth (string columnName , int width)
		{
			foreach ( var tab in tabs )
			{
				var name = columnName ;
				var value = width ;
				tab.SetColumnWidth (name , value) ;
			}
		}
		
		private void TabControl_VisibleChanged (object sender , System.EventArgs e)
		{
			ApplyLayout () ;
		}
		
		protected override void Dispose (bool disposing)
		{
			if ( disposing && components != null )
			{
				components.Dispose () ;
			}
			base.Dispose (disposing) ;
		}
		
		private void InitializeComponent ()
		{
			// Designer-style setup: layout is suspended while the tab control and pages are
			// configured, then resumed at the end.
			tabControl = new DevExpress.XtraTab.XtraTabControl () ;
			truckPhotoPage = new DevExpress.XtraTab.XtraTabPage () ;
			otherPhotoPage = new DevExpress.XtraTab.XtraTabPage () ;
			( ( System.ComponentModel.ISupportInitialize ) this ).BeginInit () ;
			( ( System.ComponentModel.ISupportInitialize ) ( tabControl ) ).BeginInit () ;
			tabControl.SuspendLayout () ;
			SuspendLayout () ;
			// 
			// tabControl
			// 
			tabControl.Dock = System.Windows.Forms.DockStyle.Fill ;
			tabControl.Location = new System.Drawing.Point (0 , 0) ;
			tabControl.Name = "ŧůŅųń" ;
			tabControl.SelectedTabPage = this.truckPhotoPage ;
			tabControl.Size = new System.Drawing.Size (540 , 432) ;
			tabControl.TabIndex = 0 ;
			tabControl.TabPages.AddRange (new DevExpress.XtraTab.XtraTabPage [] { this.truckPhotoPage , this.otherPhotoPage }) ;
			// Reapplies the shared layout whenever the tab control's visibility changes.
			tabControl.VisibleChanged += new EventHandler (TabControl_VisibleChanged) ;
			// 
			// truckPhotoPage
			// 
			truckPhotoPage.Name = "řŢŠŀŀŮÈ" ;
			truckPhotoPage.Size = new System.Drawing.Size (534 , 404) ;
			truckPhotoPage.Text = "řŢŠŀ" ;
			// 
			// otherPhotoPage
			// 
			otherPhotoPage.Name = "řŢŠŀŀŮÉ" ;
			this.otherPhotoPage.Size = new System.Drawing.Size (440 , 324) ;
			this.otherPhotoPage.Text = "řŢŠŁ" ;
			// 
			// PhotoLoaderPanel
			// 
			AutoScaleDimensions = new System.Drawing.SizeF (6 , 13) ;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font ;
			Controls.Add (tabControl) ;
			// The panel starts hidden.
			DefaultVisible = false ;
			Name = "şșůŇ" ;
			Size = new System.Drawing.Size (540 , 432) ;
			Text = "řŚŢŠŀŀŮÈŃÊŌÆ¾²£ĄŬŮ®©ŖřŞŻ" ;
			// Hooks the handlers that write the layout into settings and read it back from them.
			SetControlSettings += new ControlSettingsEventHandler (PhotoLoaderPanel_SetControlSettings) ;
			GetControlSettings += new ControlSettingsEventHandler (PhotoLoaderPanel_GetControlSettings) ;
			// Tabs are created in the Load handler, not in the constructor.
			Load += new EventHandler (PhotoLoaderPanel_Load) ;
			( ( System.ComponentModel.ISupportInitialize ) this ).EndInit () ;
			( ( System.ComponentModel.ISupportInitialize ) ( tabControl ) ).EndInit () ;
			tabControl.ResumeLayout (false) ;
			ResumeLayout (false) ;
			
		}
		
		/// <summary>
		/// Reapplies the layout when a tab's visibility changes, the same as
		/// TabControl_VisibleChanged.
		/// </summary>
		private void Tab_VisibleChanged (object sender , System.EventArgs e)
		{
			ApplyLayout () ;
		}
		
	}
	
}
