using System;
using AGInterfaces.UI;

namespace JallaDex.UI
{
    // The state the panel's handlers hand to a timer and to the other map modules (the classes
    // they name and no file holds), written from their calls.
    public partial class ucModulMap
    {
        /// <summary>The refresh timer started from the caption button: each tick draws the map anew.</summary>
        private sealed class InvalidateTimerClosure
        {
            internal ucModulMap Owner;
            internal System.Windows.Forms.Timer RefreshTimer;

            internal void OnRefreshTick(object sender, EventArgs e)
            {
                Owner.mapViewer.RebuildMap();
                Owner.mapViewer.Invalidate();
            }
        }

        /// <summary>A loaded map handed to the other map modules (each is told the map finished loading).</summary>
        private sealed class GeoFenceFormClosure
        {
            internal ucModulMap Owner;
            internal ClassWithGeneralInformationMap GeneralInformation;

            internal bool IsSignalModule(AGInterfaces.IAutoGRAPHModule module) => Owner.IsSignalModuleActive(module);

            internal object LoadSignalMap(AGInterfaces.IAutoGRAPHShell provider)
            {
                ((ISignalModuleMap)provider.module).SignalEndLoadMap((IAutoGRAPHShell)provider, GeneralInformation);
                return null;
            }
        }

        /// <summary>The other map modules of the shell (the shell hands modules in its own interface).</summary>
        private bool IsSignalModuleActive(AGInterfaces.IAutoGRAPHModule module) => module is IAutoGRAPHModule uiModule && IsSignalModuleActive(uiModule);
    }

    /// <summary>A map module that shows a map other modules hand it (with the keys naming the values).</summary>
    internal interface IMapProvider
    {
        object ChangeActualMap(System.Collections.Generic.List<object> values, System.Collections.Generic.List<string> keys);
    }

    /// <summary>How a handed map is shown: in a frame of another module's view.</summary>
    internal enum TypeModeMap
    {
        _Frame_
    }

    /// <summary>The keys of the values handed with a map.</summary>
    internal static class ClassWithMultipleInitializationParametersMap
    {
        internal const string TYPE_MAP = nameof(TYPE_MAP);
        internal const string TYPE_MODE_MAP = nameof(TYPE_MODE_MAP);
        internal const string PARENT_FM = nameof(PARENT_FM);
    }
}
