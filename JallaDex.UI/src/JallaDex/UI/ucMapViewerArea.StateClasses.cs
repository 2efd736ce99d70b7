/*
 * Helpers for the map viewer control that repaint it, report route messages, and push the selected
 * vehicle or a report time span into the shell's module, plus small nested holders.
 * InteractionStateData remembers the last report settings so callers can tell a repeat from a
 * change. ReportData carries a time span to apply. ModuleFilters tests whether a module implements
 * a selector interface.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using JallaDex;
namespace JallaDex.UI
{
	public partial class ucMapViewerArea : UserControl
	{
		private void ResetFlagAndRefresh()
		{
			IsInteractive = false;
			this.Invalidate();
		}
		private void UpdateAndRefresh()
		{
			RebuildMap();
			this.Invalidate();
		}
		private void UpdateAndRefreshView()
		{
			RebuildMap();
			this.Invalidate();
		}
		private void ReportRouteMessage(string message)
		{
			// The message box appears only while panel 0 is visible, but the error is logged
			// either way.
			bool panelVisible = Shell.GetPanelVisibility(0, false);
			if (panelVisible)
			{
				ShowMessage(message, titleRoute);
			}
			LogError(string.Format(ResourceStringTable.GetString(15360), titleRoute, message));
		}
		/// <summary>
		/// Selects the context's selected car by vehicle id as a user action; the null return fits
		/// the Func&lt;IAutoGRAPHShell, object&gt; shape of ApplyAction.
		/// </summary>
		private object SelectCurrentDevice(AGInterfaces.IAutoGRAPHShell shell)
		{
			((AGInterfaces.UI.IDeviceSelector)shell.module).SetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)shell, Context.SelectedCar.VehicleId, AGInterfaces.SourceType.User);
			return null;
		}
		private class InteractionStateData
		{
			private AGInterfaces.ReportTimeSpanType timeSpanType;
			private AGInterfaces.ReportTimeSpan timeSpan;
			private TimeZoneInfo timeZone;
			private TrackPointInfo trackPoint;
			/// <summary>
			/// Returns true only when a zone is stored and type, span and zone all match. The first
			/// call, or the first after ResetTimeZone, always stores the values and returns false.
			/// The point is stored but never compared.
			/// </summary>
			internal bool IsReportSettingChanged(AGInterfaces.ReportTimeSpanType type, AGInterfaces.ReportTimeSpan span, TimeZoneInfo zone, TrackPointInfo point)
			{
				if (timeZone != null && timeSpanType == type && timeSpan == span && timeZone.Equals(zone))
				{
					return true;
				}
				timeSpanType = type;
				timeSpan = span;
				timeZone = zone;
				trackPoint = point;
				return false;
			}
			internal void ResetTimeZone()
			{
				timeZone = null;
			}
		}
		private sealed class ReportData
		{
			public AGInterfaces.ReportTimeSpan TimeSpan;
			public Func<AGInterfaces.IAutoGRAPHShell, object> ApplyAction;
			/// <summary>
			/// Sets TimeSpan on the shell's module through the time span selector interface and
			/// returns null to match ApplyAction.
			/// </summary>
			internal object ApplyTimeSpan(AGInterfaces.IAutoGRAPHShell shell)
			{
				((AGInterfaces.UI.ITimeSpanSelector)shell.module).SetTimeSpan((AGInterfaces.UI.IAutoGRAPHShell)shell, TimeSpan);
				return null;
			}
		}
		[Serializable]
		private sealed class ModuleFilters
		{
			public static Func<AGInterfaces.IAutoGRAPHModule, bool> TimeSpanModuleFilter;
			public static Func<AGInterfaces.IAutoGRAPHModule, bool> DeviceModuleFilter;
			public static readonly ModuleFilters Instance = new ModuleFilters();
			internal bool IsTimeSpanSelectorModule(AGInterfaces.IAutoGRAPHModule module)
			{
				return module is AGInterfaces.ITimeSpanSelector;
			}
			internal bool IsDeviceSelectorModule(AGInterfaces.IAutoGRAPHModule module)
			{
				return module is AGInterfaces.IDeviceSelector;
			}
		}
	}
}
