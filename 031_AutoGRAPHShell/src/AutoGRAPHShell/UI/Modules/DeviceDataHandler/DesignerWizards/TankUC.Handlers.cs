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

        /// <summary>A detection kind chosen (raisings' or lowerings'): a change detected past the bounds asks no least change.</summary>
        private void lookUpEditType_EditValueChanged(object sender, EventArgs e)
        {
            bool raising = sender == lookUpEditTypeRaising;
            bool byBounds = (raising ? lookUpEditTypeRaising : lookUpEditTypelowering).EditValue is ChangesDetectionType type && type == ChangesDetectionType.WithMaxMinvalues;
            (raising ? spinEditRaisingLimitDO : spinEditDownLimitDO).Enabled = !byBounds;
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
