/*
 * Builds the messages options page from two drop-down lists, bound through the shared binding
 * source to CheckInterval and CheckPeriod. Each list takes its rows from a translatable item
 * array. The lists get their data only when the page loads. Any editor still empty at that point
 * is given a default taken from its array.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.UI;

namespace VeldaRel.UI
{
	public partial class ChatModIndOptSheet : ModuleControl
	{

		#region Public Properties

		/// <summary>
		/// Values are seconds bound to CheckInterval, so 60 pairs with "1 min." and 3600 with "1
		/// hour". Each text must stay in step with its number.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] CheckIntervalComboBoxItems =
			{
				new LookUpEditItem( 5, "5 secs." ),
				new LookUpEditItem( 10, "10 secs." ),
				new LookUpEditItem( 20, "20 secs." ),
				new LookUpEditItem( 30, "30 secs." ),
				new LookUpEditItem( 60, "1 min." ),
				new LookUpEditItem( 120, "2 mins." ),
				new LookUpEditItem( 180, "3 mins."),
				new LookUpEditItem( 300, "5 mins." ),
				new LookUpEditItem( 600, "10 mins."),
				new LookUpEditItem( 1200, "20 mins." ),
				new LookUpEditItem( 1800, "30 mins" ),
				new LookUpEditItem( 3600, "1 hour" )
			};
		/// <summary>
		/// Values 1 to 7 are bound to CheckPeriod, the days of history kept. Each text shows its
		/// number of days, except 7, which shows as week.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] CheckPeriodComboBoxItems =
			{
				new LookUpEditItem( 1, "1 day" ),
				new LookUpEditItem( 2, "2 days" ),
				new LookUpEditItem( 3, "3 days"),
				new LookUpEditItem( 4, "4 days" ),
				new LookUpEditItem( 5, "5 days" ),
				new LookUpEditItem( 6, "6 days" ),
				new LookUpEditItem( 7, "week" ),
			};

		#endregion



		#region Constructors

		public ChatModIndOptSheet()
		{
            InitializeComponent();
		}

		#endregion



		#region Event Handlers

		private void onFirstVisible( object sender, EventArgs e )
		{
			checkIntervalAutoCompleteComboBox.Properties.DataSource = CheckIntervalComboBoxItems;
			checkPeriodAutoCompleteComboBox.Properties.DataSource = CheckPeriodComboBoxItems;
			// Setting the row count to the item count shows the whole list without scrolling: 12
			// rows here and 7 for history.
			checkIntervalAutoCompleteComboBox.Properties.DropDownRows = CheckIntervalComboBoxItems.Length;
			// The editor starts at 5 seconds here, and then 1 for history below, unless the stored
			// settings were bound before Load.
			if ( checkIntervalAutoCompleteComboBox.EditValue == null )
				checkIntervalAutoCompleteComboBox.EditValue =
					checkIntervalAutoCompleteComboBox.Properties.GetDataSourceValue(
					checkIntervalAutoCompleteComboBox.Properties.ValueMember, 0 );
			checkPeriodAutoCompleteComboBox.Properties.DropDownRows = CheckPeriodComboBoxItems.Length;
			// Index 1 of the period items holds value 2, so an unset history defaults to 2 days.
			if ( checkPeriodAutoCompleteComboBox.EditValue == null )
				checkPeriodAutoCompleteComboBox.EditValue =
					checkPeriodAutoCompleteComboBox.Properties.GetDataSourceValue(
					checkPeriodAutoCompleteComboBox.Properties.ValueMember, 1 );
		}

		#endregion

	}
}
