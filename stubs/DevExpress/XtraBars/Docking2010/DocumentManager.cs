// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Shows the documents of a form in the view chosen (tabbed, MDI, ...).</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private BaseView view;

        public DocumentManager()
        {
        }

        public DocumentManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>Largest number of document thumbnails shown at once (0: none; no thumbnails are drawn here).</summary>
        public int MaxThumbnailCount { get; set; }

        public Form MdiParent { get; set; }

        /// <summary>The control the documents are shown in when there is no MDI parent form.</summary>
        public ContainerControl ContainerControl { get; set; }

        public BaseMutableList<BaseView> ViewCollection { get; } = new BaseMutableList<BaseView>();

        public BaseView View
        {
            get => view;
            set
            {
                view = value;
                if (value != null)
                    value.Manager = this;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
