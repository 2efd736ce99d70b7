/*
 * Copies bits of finalFlags onto each grid entry's Final value, pairing entry n with bit n.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
  {
    private void ApplyTotalFlags()
    {
      int mask = 0x01;
      foreach (PrmTotalAddInfo info in addGridControlArray)
      {
        // Entries whose Final is null are left unset.
        if (info.Final.HasValue)
          info.Final = (finalFlags & (AddToTotal)mask) != 0;

        // The shift happens for skipped entries too, so the pairing never drifts.
        mask <<= 1;
      }
    }
  }
}
