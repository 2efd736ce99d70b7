using System;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>The tank wizard's editor handlers its designer hooks and neither copy holds.</summary>
    public partial class TankUC
    {
        /// <summary>The additional limit of raisings: its criterion and on limits are asked only while it is checked (as for lowerings).</summary>
        private void checkEditRaisingLimitDO_CheckedChanged(object sender, EventArgs e)
        {
            lookUpEditDetectCriterionRaising.Enabled = checkEditRaisingLimitDO.Checked;
            labelControl4.Visible = (labelControl5.Visible = checkEditRaisingLimitDO.Checked);
            spinEditOnLimitInMovingRaising.Visible = (spinEditOnLimitOnParkRaising.Visible = checkEditRaisingLimitDO.Checked);
        }

        /// <summary>
        /// A detection kind chosen (raisings' or lowerings'): that side's least change (with its units), change back tolerance
        /// and additional limit are shown; with none chosen they stay hidden, as the designer has them.
        /// </summary>
        private void lookUpEditType_EditValueChanged(object sender, EventArgs e)
        {
            if (sender == lookUpEditTypeRaising)
                labelControl1.Visible = spinEditRaisingLimitDO.Visible = labelControl2.Visible = panelControl8.Visible = panelControl6.Visible = lookUpEditTypeRaising.EditValue is ChangesDetectionType;
            else
                labelControl29.Visible = spinEditDownLimitDO.Visible = labelControl28.Visible = panelControl9.Visible = panelControl10.Visible = lookUpEditTypelowering.EditValue is ChangesDetectionType;
        }

        /// <summary>The raisings' change back: its time is asked only while a sign is chosen for it.</summary>
        private void raisingParams_EditValueChanged(object sender, EventArgs e)
        {
            spinEditBackChangeTime.Enabled = lookUpEditDefaultTolerantBackChangeSignForRaising.EditValue is TolerantBackChangeType sign && sign != TolerantBackChangeType.None;
        }

        /// <summary>The lowerings' change back: its time is asked only while a sign is chosen for it.</summary>
        private void loweringParams_EditValueChanged(object sender, EventArgs e)
        {
            spinEditBackChangeTimeLowering.Enabled = lookUpEditDefaultTolerantBackChangeSignForLowering.EditValue is TolerantBackChangeType sign && sign != TolerantBackChangeType.None;
        }
    }
}
