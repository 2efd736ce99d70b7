using System.Globalization;
using DevExpress.XtraEditors.Repository;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // Written for the group sheet control where neither copy holds them: a new sharer's first values, and the formats of
    // its settings grids' date editors.
    public partial class TripsSelectorGrpIndOptSheetControl
    {
        /// <summary>
        /// A new sharer takes the type chosen before it was added (when one was), the palette colour used least, and the
        /// settings its type starts with.
        /// </summary>
        private void InitializeTripSharer(TripSharer sharer)
        {
            if (isLoaded)
            {
                sharer.type = pendingType;
                isLoaded = false;
            }
            sharer.color = NextFreeColorArgb();
            sharer.settings = TripSharer.getDefaultSettings(sharer.type, ElementGuid);
        }

        /// <summary>A sharer added in the grid: its first values, and its settings shown.</summary>
        private void InitializeNewSharer(TripSharer sharer)
        {
            InitializeTripSharer(sharer);
            BindSharerSettings(sharer);
        }

        /// <summary>The date editors show the culture's date and time patterns.</summary>
        private void setupStyleFormat()
        {
            DateTimeFormatInfo format = DateTimeFormatInfo.CurrentInfo;
            foreach (RepositoryItemDateEdit edit in new[] { dateEdit255, dateEdit259 })
            {
                edit.DisplayFormat.FormatString = format.ShortDatePattern + " " + format.LongTimePattern;
                edit.EditFormat.FormatString = edit.DisplayFormat.FormatString;
            }
        }
    }
}
