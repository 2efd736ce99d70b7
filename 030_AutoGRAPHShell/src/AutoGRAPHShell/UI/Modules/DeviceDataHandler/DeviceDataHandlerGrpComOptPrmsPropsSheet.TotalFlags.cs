/*
 * Maps each row of addGridControlArray to one bit of totalFlags by position, packing Final values
 * into the mask and unpacking them back.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.Languages;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, AGInterfaces.IWebLookups
    {
        private void CollectAddToTotal()
        {
            totalFlags = AddToTotal.None;
            // First row is bit 1; each row doubles it, so row three is 4.
            var k = 1;
            foreach (var p in addGridControlArray)
            {
                if (p.Final == true)
                {
                    totalFlags |= (AddToTotal)k;
                }

                k = k << 1;
            }
        }

        private void ApplyAddToTotal()
        {
            var k = 1;
            foreach (var p in addGridControlArray)
            {
                // Null rows stay null but still take a bit, so positions match CollectAddToTotal.
                if (p.Final != null)
                {
                    p.Final = ((totalFlags & (AddToTotal)k) != 0);
                }

                k = k << 1;
            }
        }
    }
}
