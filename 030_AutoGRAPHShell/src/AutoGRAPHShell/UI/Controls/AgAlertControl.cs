/*
 * Makes every alert window this DevExpress alert control opens an AgAlertForm, built from the
 * location, control and info the base class supplies.
 */
using System.Drawing;
using DevExpress.XtraBars.Alerter;

namespace AutoGRAPHShell.UI.Controls
{
    public class AgAlertControl : AlertControl
    {
        protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new AgAlertForm(location, (IAlertControl)control, info);
        }
    }
}
