// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Customization;

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>The documents of a document manager: each one a control shown in the manager's form.</summary>
    public class BaseView : Component, ISupportInitialize, DevExpress.Utils.Serializing.ISupportXtraSerializer
    {
        private int updateCount;

        public BaseView()
        {
        }

        public BaseView(IContainer container)
        {
            container?.Add(this);
        }

        public DocumentManager Manager { get; internal set; }

        public BaseMutableList<BaseDocument> Documents { get; } = new BaseMutableList<BaseDocument>();

        public BaseDocument ActiveDocument { get; private set; }

        /// <summary>Raised before a document's context menu (right click on the document) is shown; handlers fill the menu.</summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>Adds the control as a document, shown filling the manager's form.</summary>
        public BaseDocument AddDocument(Control control)
        {
            BaseDocument document = CreateDocument(control);
            Documents.Add(document);
            control.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    ShowPopupMenu(document, control, e.Location);
            };
            Control host = (Control)Manager?.MdiParent ?? Manager?.ContainerControl;
            if (host != null && control.Parent != host)
            {
                control.Dock = DockStyle.Fill;
                host.Controls.Add(control);
                control.BringToFront();
            }
            ActivateDocument(control);
            return document;
        }

        public void ActivateDocument(Control control)
        {
            BaseDocument document = Documents.FirstOrDefault(d => d.Control == control);
            if (document == null)
                return;
            foreach (BaseDocument other in Documents)
                other.IsActive = other == document;
            ActiveDocument = document;
            control.BringToFront();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
        }

        /// <summary>Writes the captions of the documents, one a line, the active one first.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            StringBuilder text = new StringBuilder();
            foreach (BaseDocument document in Documents.OrderBy(d => d.IsActive ? 0 : 1))
                text.Append(document.Caption).Append('\n');
            byte[] bytes = Encoding.UTF8.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads the captions SaveLayoutToStream writes and activates the document named first.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            string text = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            string active = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            BaseDocument document = Documents.FirstOrDefault(d => d.Caption == active);
            if (document != null)
                ActivateDocument(document.Control);
        }

        private void ShowPopupMenu(BaseDocument document, Control control, System.Drawing.Point location)
        {
            DXPopupMenu menu = new DXPopupMenu();
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(new BaseViewHitInfo(document), menu));
            if (menu.Items.Count > 0)
                menu.ToContextMenuStrip().Show(control, location);
        }

        protected virtual BaseDocument CreateDocument(Control control)
        {
            return new BaseDocument(control);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
