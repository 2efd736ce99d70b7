/*
 * Wraps a lookup item as a nullable-integer value with display text. The sheet constructor only
 * builds the designer controls, which bind four combo boxes to the bs data source.
 */
using System;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public sealed class GFTypeItem : object
	{
		public int? Value { get; set; }

		public string Display { get; set; }

		public GFTypeItem(AGInterfaces.LookUpEditItem item)
		{
			// Convert.ToInt32 turns a null item value into 0, so Value is never null here; a
			// non-numeric string throws instead.
			this.Value = new int?( Convert.ToInt32(item.Value));
			this.Display = item.Display;
		}
	}

	public partial class TripsSelectorModComOptFrmtSheet : AGInterfaces.UI.ModuleControl
	{
		public TripsSelectorModComOptFrmtSheet()
		{
			this.InitializeComponent();
		}
	}
}
