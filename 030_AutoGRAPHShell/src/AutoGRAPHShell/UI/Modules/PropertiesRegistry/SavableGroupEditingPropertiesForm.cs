/*
 * Extends the group property editor with an autosave check box tied to the user's options store.
 * The box is loaded from the stored flag when the form opens, and every toggle writes back at
 * once. After the base save has run, a checked box also saves the current scheme of the
 * application settings.
 */
using AGInterfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public class SavableGroupEditingPropertiesForm : GroupEditingPropertiesForm
    {
        /// <summary>
        /// Builds only the controls, without framework or element arguments; the Obsolete attribute
        /// makes callers get a warning pointing to the other constructor.
        /// </summary>
        [Obsolete("Use constructor with parameters")]
        public SavableGroupEditingPropertiesForm()
        {
            InitializeComponent();
        }

        internal SavableGroupEditingPropertiesForm(IAutoGRAPHShell _Framework, ElementType _UPPERELM, Guid _ElementGid, RegistryProperty _Properties, string _Caption = null)
            : base(_Framework, _UPPERELM, _ElementGid, _Properties, _Caption)
        {
            InitializeComponent();
        }

        private void SavableGroupEditingPropertiesForm_Load(object sender, EventArgs e)
        {
            // Load runs after InitializeComponent, so the stored flag replaces the designer
            // default of true.
            checkEdit1.Checked = AppStartup.UserSettings.OptionsFormStore.autosaving;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // The option changes as soon as the box is toggled, not only when Save runs.
            AppStartup.UserSettings.OptionsFormStore.autosaving = checkEdit1.Checked;
        }

        protected override void Save()
        {
            base.Save();

            // The scheme is saved only after base.Save completes and only while autosave is
            // checked.
            if (checkEdit1.Checked)
            {
                AppStartup.SaveCurrentScheme(AppStartup.AppSettings, default(SchemeSaveMode));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEdit1
            // 
            this.checkEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit1.EditValue = true;
            this.checkEdit1.Location = new System.Drawing.Point(3, 383);
            this.checkEdit1.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Autosave configuration";
            this.checkEdit1.Size = new System.Drawing.Size(609, 19);
            this.checkEdit1.TabIndex = 4;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // SavableGroupEditingPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.checkEdit1);
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "SavableGroupEditingPropertiesForm";
            this.Text = "Properties editor";
            this.Load += new System.EventHandler(this.SavableGroupEditingPropertiesForm_Load);
            this.Controls.SetChildIndex(this.checkEdit1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private IContainer components;
        private CheckEdit checkEdit1;
    }
}
