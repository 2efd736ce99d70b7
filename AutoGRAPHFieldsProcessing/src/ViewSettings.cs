using System;
using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHFieldsProcessing
{
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// No descriptions or image are exposed for these settings.
        /// </summary>
        public string[] Descriptions => null;

        public Image Image => null;

        public DateTime? DateTimeFrom { get; set; }

        public DateTime? DateTimeTo { get; set; }

        public ElementType Divider { get; set; }

        public double WidthFactor { get; set; }

        public double HeightFactor { get; set; }

        public SourceType SourceType { get; set; }

        public string LastOpenedFieldName { get; set; }

        public ViewSettings()
        {
            // The divider defaults to Square (one result per field, as the panel and the calculation
            // expect) and the source to Server when nothing else is set.
            Divider = ElementType.Square;
            SourceType = SourceType.Server;
        }
    }
}
