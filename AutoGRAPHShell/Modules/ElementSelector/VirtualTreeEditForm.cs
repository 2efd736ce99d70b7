using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// The window of an element selector that lists the virtual trees of its elements (the module's
    /// common settings, ModComSettings.VirtualTrees): each time it is shown it reads them anew.
    /// The selector panel keeps its size and place with its view settings.
    /// </summary>
    public class VirtualTreeEditForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly ElementType elementType;
        private readonly IAutoGRAPHShell shell;
        private readonly ListBox treesList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public VirtualTreeEditForm(ElementType elementType, IAutoGRAPHShell shell)
        {
            this.elementType = elementType;
            this.shell = shell;
            Text = "VirtualTreeEditForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Controls.Add(treesList);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                LoadTrees();
        }

        private void LoadTrees()
        {
            treesList.Items.Clear();
            IAutoGRAPHSettings[] settings = shell?.GetMySettings(SettingsType.VirtualTreesList, ElementType.RootElement, Guid.Empty, InheritType.Inherited);
            if (settings != null && settings.Length != 0 && settings[0] is ModComSettings common && common.VirtualTrees != null)
                treesList.Items.AddRange(common.VirtualTrees.Select(t => (object)t.Name).ToArray());
        }
    }
}
