/*
 * Adds clipboard copy and paste to the grid views that show trip sharer rows, and releases the
 * control's components when it is disposed. ConfigureSharerGridCopyPaste picks the row type that
 * matches the sharer kind and hands the view, the shared bar manager and the global common fields
 * to GridCopyPasteHelper. The tripSharerTypes set is shared state that makes the setup run once
 * per sharer type.
 */
using System.Windows.Forms;
using AGInterfaces.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : UserControl
	{
		private void ConfigureSharerGridCopyPaste(GridView e, TripSharerType f)
		{
			// The check is keyed on the sharer type, not on the view. A later grid of a type that
			// is already set up is left unchanged.
			if (tripSharerTypes.Contains(f)) return;
			CommonFields g = GlobalSettings.CommonFields;

			switch (f)
			{
				case TripSharerType.DailyByDateTime:
					GridCopyPasteHelper<TripSharerByDateTime>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				case TripSharerType.ByDayOfYear:
					GridCopyPasteHelper<TripSharerByDayOfYear>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				case TripSharerType.ByDayOfMonth:
					GridCopyPasteHelper<TripSharerByDayOfMonth>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				case TripSharerType.ByDayOfWeek:
					GridCopyPasteHelper<TripSharerByDayOfWeek>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				case TripSharerType.ByTimeOfDay:
					GridCopyPasteHelper<TripSharerByTimeOfDay>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				// These four condition-based kinds all use TripSharerByCondition as their row
				// type.
				case TripSharerType.ByCounterRangeValueChange:
				case TripSharerType.ByValueRange:
				case TripSharerType.ByStatusChange:
				case TripSharerType.ByDurationRange:
					GridCopyPasteHelper<TripSharerByCondition>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				case TripSharerType.ByGeoFence:
					GridCopyPasteHelper<TripSharerByGeoFence>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
				// Battery charging rows use TripSharerByAreas.
				case TripSharerType.ByBatteryCharging:
					GridCopyPasteHelper<TripSharerByAreas>.InitializeCopyPaste(g, e, barManager, null, null);
					break;
			}

			// The type is recorded even when no case matched it, so an unmatched type is also
			// never retried.
			tripSharerTypes.Add(f);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not when called from a
			// finalizer.
			if (disposing && (Components != null)) {
				Components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
