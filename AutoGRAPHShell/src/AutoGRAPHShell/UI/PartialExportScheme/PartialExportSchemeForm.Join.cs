using System;

namespace AutoGRAPHShell.UI.PartialExportScheme
{
    public partial class PartialExportSchemeForm
    {
        /// <summary>
        /// Fills the five lists with the scheme's elements once the form is translated: the group captions (as
        /// translated) begin the "chosen n of m" captions; every element starts chosen.
        /// </summary>
        private void PartialExportSchemeForm_Load(object sender, EventArgs e)
        {
            _deviceCaptionStart = _lciDeviceSelector.Text;
            _geofenceCaptionStart = _lciGeoSelector.Text;
            _driverCaptionStart = _lciDriverSelector.Text;
            _implementCaptionStart = _lciImplementSelector.Text;
            _taskCaptionStart = _lciTaskSelector.Text;
            _fillElementsView(tlElements);
            _fillElementsView(_tlGeoFences);
            _fillElementsView(tlDrivers);
            _fillElementsView(_tlImplements);
            _fillElementsView(_tlTasks);
            _mnChooseAll_Click(this, EventArgs.Empty);
            _lcGroupExpand();
        }
    }
}
