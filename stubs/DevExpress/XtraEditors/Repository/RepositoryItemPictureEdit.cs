// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public BorderStyles BorderStyle { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        /// <summary>False: a disabled editor shows its picture as is, not greyed.</summary>
        public bool UseDisabledStatePainter { get; set; } = true;
        private PictureSizeMode sizeMode = PictureSizeMode.Clip;

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; OnPropertiesChanged(); }
        }

        public DefaultBoolean AllowScrollOnMouseWheel { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowZoomOnMouseWheel { get; set; } = DefaultBoolean.Default;
        public bool ShowMenu { get; set; } = true;
        /// <summary>Text shown when there is no picture.</summary>
        public string NullText { get; set; }
        public double ZoomAccelerationFactor { get; set; } = 1d;
        public DefaultBoolean ShowZoomSubMenu { get; set; } = DefaultBoolean.Default;
    }
}
