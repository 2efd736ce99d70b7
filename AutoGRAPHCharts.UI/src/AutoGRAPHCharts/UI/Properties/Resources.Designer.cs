using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace AutoGRAPHCharts.UI.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("AutoGRAPHCharts.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Icon01 => (Bitmap)ResourceManager.GetObject("Icon01", resourceCulture);
        internal static Bitmap Icon02 => (Bitmap)ResourceManager.GetObject("Icon02", resourceCulture);
        internal static Bitmap Icon03 => (Bitmap)ResourceManager.GetObject("Icon03", resourceCulture);
        internal static Bitmap Icon04 => (Bitmap)ResourceManager.GetObject("Icon04", resourceCulture);
        internal static Bitmap Icon05 => (Bitmap)ResourceManager.GetObject("Icon05", resourceCulture);
        internal static Bitmap Icon06 => (Bitmap)ResourceManager.GetObject("Icon06", resourceCulture);
        internal static Bitmap Icon07 => (Bitmap)ResourceManager.GetObject("Icon07", resourceCulture);
        internal static Bitmap Icon08 => (Bitmap)ResourceManager.GetObject("Icon08", resourceCulture);
        internal static Bitmap Icon09 => (Bitmap)ResourceManager.GetObject("Icon09", resourceCulture);
        internal static Bitmap Icon10 => (Bitmap)ResourceManager.GetObject("Icon10", resourceCulture);
        internal static Bitmap Icon11 => (Bitmap)ResourceManager.GetObject("Icon11", resourceCulture);
        internal static Bitmap Icon12 => (Bitmap)ResourceManager.GetObject("Icon12", resourceCulture);
        internal static Bitmap Icon13 => (Bitmap)ResourceManager.GetObject("Icon13", resourceCulture);

        internal static string FDevParamsGroupChartNDX_FunctionDelimiter
            => ResourceManager.GetString("FDevParamsGroupChartNDX_FunctionDelimiter", resourceCulture);
        internal static string FDevParamsGroupChartNDX_FunctionDateTimeDelimiter
            => ResourceManager.GetString("FDevParamsGroupChartNDX_FunctionDateTimeDelimiter", resourceCulture);
        internal static string FDevParamsGroupChartNDX_DkStateName
            => ResourceManager.GetString("FDevParamsGroupChartNDX_DkStateName", resourceCulture);
        internal static string FDevParamsGroupChartNDX_PrmLblFullZoomFitOrdinate
            => ResourceManager.GetString("FDevParamsGroupChartNDX_PrmLblFullZoomFitOrdinate", resourceCulture);
        internal static string FDevParamsGroupChartNDX_PrmLblFullDefaultOrdinateText
            => ResourceManager.GetString("FDevParamsGroupChartNDX_PrmLblFullDefaultOrdinateText", resourceCulture);
        internal static string FDevParamsGroupChartNDXInvalidEnumArgExcIpMess
            => ResourceManager.GetString("FDevParamsGroupChartNDXInvalidEnumArgExcIpMess", resourceCulture);
        internal static string FDevParamsGroupChartNDXInvalidEnumArgExcIpMessDvideX2
            => ResourceManager.GetString("FDevParamsGroupChartNDXInvalidEnumArgExcIpMessDvideX2", resourceCulture);
        internal static string FDevParamsGroupChartNDXDevPrmGroupChartInfoBaseExepMessg
            => ResourceManager.GetString("FDevParamsGroupChartNDXDevPrmGroupChartInfoBaseExepMessg", resourceCulture);
    }
}
