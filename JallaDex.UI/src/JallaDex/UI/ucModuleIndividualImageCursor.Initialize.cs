using System;

namespace JallaDex.UI
{
    public partial class ucModuleIndividualImageCursor
    {
        /// <summary>
        /// Runs on Load: shows the settings that arrived (image rotation, the offset image's colour, the chosen cursor
        /// kind); the radio buttons stand in arrayOffsetRdButton in their order on the sheet.
        /// </summary>
        void Initialize(object sender, EventArgs e)
        {
            arrayOffsetRdButton = new DevExpress.XtraEditors.CheckEdit[] { bUseStandardCursor, lbOffsetImageCursor, rbOffsetTransparentColor };
            bEnableImageRotation.Checked = settingSources.bEnableImageRotation;
            lbOffsetImageName.Properties.DataSource = arrayOffsetImage;
            lbOffsetImageName.EditValue = settingSources.indexOffsetImage;
            if (settingSources.indexSelectCrIm >= 0 && settingSources.indexSelectCrIm < arrayOffsetRdButton.Length)
                arrayOffsetRdButton[settingSources.indexSelectCrIm].Checked = true;
        }
    }
}
