using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.PropertiesRegistry
{
    /// <summary>
    /// View settings of the properties registry: the sizes and state its windows were left with (group
    /// editing, value table, taring) and the tab chosen in the group editing window. An empty size means
    /// the window's own.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public Size GroupEditingFormSize;

        public int GroupEditingSelectedTabIndex;

        public Size propertyTableFormSize;

        public Size taringFormSize;

        public FormWindowState TaringFormState = FormWindowState.Normal;

        public string[] Descriptions => null;
    }
}
