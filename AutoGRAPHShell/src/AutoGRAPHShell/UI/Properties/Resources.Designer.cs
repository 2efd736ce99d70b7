// Strongly typed access to the resources of AutoGRAPHShell.UI.Properties (the .resx beside this file): strings are their own
// names, pictures are blank placeholders.
namespace AutoGRAPHShell.UI.Properties
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Globalization;

    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap BitmapResource001 => (Bitmap)ResourceManager.GetObject("BitmapResource001", Culture);

        internal static Bitmap BitmapResource002 => (Bitmap)ResourceManager.GetObject("BitmapResource002", Culture);

        internal static Bitmap BitmapResource003 => (Bitmap)ResourceManager.GetObject("BitmapResource003", Culture);

        internal static Bitmap BitmapResource004 => (Bitmap)ResourceManager.GetObject("BitmapResource004", Culture);

        internal static Bitmap BitmapResource005 => (Bitmap)ResourceManager.GetObject("BitmapResource005", Culture);

        internal static Bitmap BitmapResource006 => (Bitmap)ResourceManager.GetObject("BitmapResource006", Culture);

        internal static Bitmap BitmapResource011 => (Bitmap)ResourceManager.GetObject("BitmapResource011", Culture);

        internal static Bitmap BitmapResource012 => (Bitmap)ResourceManager.GetObject("BitmapResource012", Culture);

        internal static Bitmap BitmapResource013 => (Bitmap)ResourceManager.GetObject("BitmapResource013", Culture);

        internal static Bitmap BitmapResource015 => (Bitmap)ResourceManager.GetObject("BitmapResource015", Culture);

        internal static Bitmap BitmapResource016 => (Bitmap)ResourceManager.GetObject("BitmapResource016", Culture);

        internal static Bitmap BitmapResource023 => (Bitmap)ResourceManager.GetObject("BitmapResource023", Culture);

        internal static Bitmap BitmapResource035 => (Bitmap)ResourceManager.GetObject("BitmapResource035", Culture);

        internal static Bitmap BitmapResource089 => (Bitmap)ResourceManager.GetObject("BitmapResource089", Culture);

        internal static Bitmap BitmapResource098 => (Bitmap)ResourceManager.GetObject("BitmapResource098", Culture);

        internal static Bitmap BitmapResource099 => (Bitmap)ResourceManager.GetObject("BitmapResource099", Culture);

        internal static Bitmap BitmapResource100 => (Bitmap)ResourceManager.GetObject("BitmapResource100", Culture);

        internal static Bitmap BitmapResource101 => (Bitmap)ResourceManager.GetObject("BitmapResource101", Culture);

        internal static Bitmap BitmapResource102 => (Bitmap)ResourceManager.GetObject("BitmapResource102", Culture);

        internal static Bitmap BitmapResource103 => (Bitmap)ResourceManager.GetObject("BitmapResource103", Culture);

        internal static Bitmap BitmapResource104 => (Bitmap)ResourceManager.GetObject("BitmapResource104", Culture);

        internal static Bitmap BitmapResource105 => (Bitmap)ResourceManager.GetObject("BitmapResource105", Culture);

        internal static Bitmap BitmapResource106 => (Bitmap)ResourceManager.GetObject("BitmapResource106", Culture);

        internal static Bitmap BitmapResource107 => (Bitmap)ResourceManager.GetObject("BitmapResource107", Culture);

        internal static Bitmap BitmapResource108 => (Bitmap)ResourceManager.GetObject("BitmapResource108", Culture);

        internal static Bitmap BitmapResource110 => (Bitmap)ResourceManager.GetObject("BitmapResource110", Culture);

        internal static Bitmap BitmapResource111 => (Bitmap)ResourceManager.GetObject("BitmapResource111", Culture);

        internal static Bitmap BitmapResource112 => (Bitmap)ResourceManager.GetObject("BitmapResource112", Culture);

        internal static Bitmap BitmapResource113 => (Bitmap)ResourceManager.GetObject("BitmapResource113", Culture);

        internal static Bitmap BitmapResource114 => (Bitmap)ResourceManager.GetObject("BitmapResource114", Culture);

        internal static Bitmap BitmapResource116 => (Bitmap)ResourceManager.GetObject("BitmapResource116", Culture);

        internal static Bitmap BitmapResource117 => (Bitmap)ResourceManager.GetObject("BitmapResource117", Culture);

        internal static Bitmap BitmapResource118 => (Bitmap)ResourceManager.GetObject("BitmapResource118", Culture);

        internal static Bitmap BitmapResource119 => (Bitmap)ResourceManager.GetObject("BitmapResource119", Culture);

        internal static Bitmap BitmapResource120 => (Bitmap)ResourceManager.GetObject("BitmapResource120", Culture);

        internal static Bitmap BitmapResource121 => (Bitmap)ResourceManager.GetObject("BitmapResource121", Culture);

        internal static Bitmap BitmapResource122 => (Bitmap)ResourceManager.GetObject("BitmapResource122", Culture);

        internal static Bitmap BitmapResource123 => (Bitmap)ResourceManager.GetObject("BitmapResource123", Culture);

        internal static Bitmap BitmapResource124 => (Bitmap)ResourceManager.GetObject("BitmapResource124", Culture);

        internal static Bitmap BitmapResource125 => (Bitmap)ResourceManager.GetObject("BitmapResource125", Culture);

        internal static Bitmap BitmapResource126 => (Bitmap)ResourceManager.GetObject("BitmapResource126", Culture);

        internal static Bitmap BitmapResource127 => (Bitmap)ResourceManager.GetObject("BitmapResource127", Culture);

        internal static Bitmap BitmapResource132 => (Bitmap)ResourceManager.GetObject("BitmapResource132", Culture);

        internal static Bitmap BitmapResource133 => (Bitmap)ResourceManager.GetObject("BitmapResource133", Culture);

        internal static Bitmap BitmapResource134 => (Bitmap)ResourceManager.GetObject("BitmapResource134", Culture);

        internal static Bitmap BitmapResource135 => (Bitmap)ResourceManager.GetObject("BitmapResource135", Culture);

        internal static string StrDownloadingStartDownloading => ResourceManager.GetString("StrDownloadingStartDownloading", Culture);

        internal static string StrDownloadingStopDownloading => ResourceManager.GetString("StrDownloadingStopDownloading", Culture);

        internal static DevExpress.Utils.Svg.SvgImage SvgResource001 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource001", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource002 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource002", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource008 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource008", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource009 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource009", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource010 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource010", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource011 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource011", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource012 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource012", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource013 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource013", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource014 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource014", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource017 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource017", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource019 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource019", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource021 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource021", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource022 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource022", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource023 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource023", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource024 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource024", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource026 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource026", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource027 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource027", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource029 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource029", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource030 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource030", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource031 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource031", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource032 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource032", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource033 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource033", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource034 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource034", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource035 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource035", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource036 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource036", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource037 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource037", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource038 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource038", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource039 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource039", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource040 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource040", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource041 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource041", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource043 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource043", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource044 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource044", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource045 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource045", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource047 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource047", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource049 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource049", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource050 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource050", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource054 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource054", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource055 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource055", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource056 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource056", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource057 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource057", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource058 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource058", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource059 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource059", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource062 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource062", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource063 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource063", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource064 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource064", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource065 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource065", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource066 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource066", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource068 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource068", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource069 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource069", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource070 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource070", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource071 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource071", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource073 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource073", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource076 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource076", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource077 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource077", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource078 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource078", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource079 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource079", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource081 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource081", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource082 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource082", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource083 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource083", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource084 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource084", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource085 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource085", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource106 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource106", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource107 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource107", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource108 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource108", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource109 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource109", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource110 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource110", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource111 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource111", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource112 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource112", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource113 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource113", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource114 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource114", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource115 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource115", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource116 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource116", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource117 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource117", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource118 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource118", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource119 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource119", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource120 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource120", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource125 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource125", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource127 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource127", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource128 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource128", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource129 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource129", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource130 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource130", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource131 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource131", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource132 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource132", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource133 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource133", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource134 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource134", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource135 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource135", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource136 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource136", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource137 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource137", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource138 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource138", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource139 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource139", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource140 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource140", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource141 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource141", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource142 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource142", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource143 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource143", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource144 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource144", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource145 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource145", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource146 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource146", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource147 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource147", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource148 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource148", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource149 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource149", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource150 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource150", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource151 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource151", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource152 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource152", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource153 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource153", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource154 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource154", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource155 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource155", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource156 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource156", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource157 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource157", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource158 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource158", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource159 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource159", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource160 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource160", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource161 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource161", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource162 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource162", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource163 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource163", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource164 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource164", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource165 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource165", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource166 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource166", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource167 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource167", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource168 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource168", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource169 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource169", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource170 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource170", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource172 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource172", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource173 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource173", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource174 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource174", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource175 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource175", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource176 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource176", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource177 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource177", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource178 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource178", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource179 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource179", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource181 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource181", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource183 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource183", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource187 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource187", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource189 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource189", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource190 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource190", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource192 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource192", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource193 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource193", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource194 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource194", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource195 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource195", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource197 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource197", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource199 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource199", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource201 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource201", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource202 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource202", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource203 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource203", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage SvgResource204 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("SvgResource204", Culture)));

        internal static string accurateValues => ResourceManager.GetString("accurateValues", Culture);

        internal static DevExpress.Utils.Svg.SvgImage clearConfigImage => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("clearConfigImage", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage devComSettings_32x32 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("devComSettings_32x32", Culture)));

        internal static string equal => ResourceManager.GetString("equal", Culture);

        internal static DevExpress.Utils.Svg.SvgImage exportConfigImage => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("exportConfigImage", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage exportDevices_16 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("exportDevices_16", Culture)));

        internal static string greater => ResourceManager.GetString("greater", Culture);

        internal static string greaterOrEqual => ResourceManager.GetString("greaterOrEqual", Culture);

        internal static string less => ResourceManager.GetString("less", Culture);

        internal static string lessOrEqual => ResourceManager.GetString("lessOrEqual", Culture);

        internal static string notEqual => ResourceManager.GetString("notEqual", Culture);

        internal static DevExpress.Utils.Svg.SvgImage refresh_32x32 => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("refresh_32x32", Culture)));

        internal static string statuses => ResourceManager.GetString("statuses", Culture);

        internal static string uniqueOptionValues => ResourceManager.GetString("uniqueOptionValues", Culture);

        internal static DevExpress.Utils.Svg.SvgImage wgm => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("wgm", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage whp => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("whp", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage whw => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("whw", Culture)));

        internal static DevExpress.Utils.Svg.SvgImage wju => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("wju", Culture)));

        internal static Bitmap wng => (Bitmap)ResourceManager.GetObject("wng", Culture);

        internal static DevExpress.Utils.Svg.SvgImage wse => DevExpress.Utils.Svg.SvgImage.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("wse", Culture)));

        internal static Bitmap wsl => (Bitmap)ResourceManager.GetObject("wsl", Culture);
    }
}
