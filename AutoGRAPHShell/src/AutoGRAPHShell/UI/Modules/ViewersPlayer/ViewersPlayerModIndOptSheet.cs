using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ViewersPlayer
{
    /// <summary>
    /// The module individual settings in the individual settings window.
    /// </summary>
    public partial class ViewersPlayerModIndOptSheet : ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private CheckEdit checkAutoPlay;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewersPlayerModIndOptSheet"/> class.
        /// </summary>
        public ViewersPlayerModIndOptSheet()
        {
            // This builds the auto-play check box and its container.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null when no component was ever added, so it is disposed only when
            // it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
