using System;
using System.Linq;
using System.Threading;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class CorrectionForm
    {
        /// <summary>The mileage of the parameter counted up to the date (UTC); 0 when none was counted.</summary>
        private double CurrentCorrection(DateTime utcDate, string param)
        {
            var mileages = _getPrmMileagesFunc?.Invoke(utcDate, CancellationToken.None);
            return mileages?.FirstOrDefault(m => m.Name == param)?.Value ?? 0;
        }
    }
}
