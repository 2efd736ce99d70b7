/*
 * Copies chart appearance options between a ModIndSettings object and a page of five check boxes
 * and one color picker. When the host raises GetControlSettings, the page loads the editors from
 * the settings; on SetControlSettings it writes the editor values back. Both handlers are attached
 * in InitializeComponent, and both do nothing when the settings object is not a ModIndSettings.
 * The color picker is enabled only while the use-back-color box is checked, both on load and when
 * the box is toggled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;


namespace AutoGRAPHCharts.UI
{
    public class ChartsAppearanceModIndOptSheet : ModuleControl
    {
        IContainer components;

        DevExpress.XtraEditors.CheckEdit showIconsCheck;

        DevExpress.XtraEditors.CheckEdit showStatesCheck;

        DevExpress.XtraEditors.CheckEdit useBackColorCheck;

        DevExpress.XtraEditors.ColorEdit backColorEdit;

        DevExpress.XtraEditors.CheckEdit showScrollbarCheck;

        DevExpress.XtraEditors.CheckEdit colorsAutocorrectionCheck;

        public ChartsAppearanceModIndOptSheet()
        {
            InitializeComponent();
        }
        void OnGetControlSettings( object sender, ControlSettingsEventArgs e )
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;

            if ( settings == null )
                return;

            // Enabled is set here as well as in OnUseBackColorCheckedChanged, because
            // CheckedChanged does not fire when Checked already equals the loaded value.
            backColorEdit.Enabled = useBackColorCheck.Checked = settings.UseBackColor;

            showStatesCheck.Checked = settings.ShowStates;

            colorsAutocorrectionCheck.Checked = settings.ColorsAutocorrection;

            showScrollbarCheck.Checked = settings.ShowScrollbar;

            // The color is stored as a 32-bit ARGB integer and rebuilt here; ToArgb in
            // OnSetControlSettings reverses it, so opaque red is stored as -65536 (0xFFFF0000) and
            // comes back unchanged.
            backColorEdit.EditValue = Color.FromArgb( settings.BackColor );

            showIconsCheck.Checked = settings.ShowIcons;
        }
        void OnSetControlSettings( object sender, ControlSettingsEventArgs e )
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;

            if ( settings == null )
                return;

            settings.UseBackColor = useBackColorCheck.Checked;

            // The color is saved even when UseBackColor is off, so the chosen color survives
            // turning the option off and on.
            settings.BackColor = backColorEdit.Color.ToArgb();

            settings.ShowIcons = showIconsCheck.Checked;

            settings.ColorsAutocorrection = colorsAutocorrectionCheck.Checked;

            settings.ShowScrollbar = showScrollbarCheck.Checked;

            settings.ShowStates = showStatesCheck.Checked;
        }
        void OnUseBackColorCheckedChanged( object sender, EventArgs e )
        {
            // The cast assumes the handler is attached only to a CheckEdit; InitializeComponent
            // attaches it to useBackColorCheck.
            DevExpress.XtraEditors.CheckEdit checkEdit = ( DevExpress.XtraEditors.CheckEdit )sender;

            backColorEdit.Enabled = checkEdit.Checked;
        }
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
             components.Dispose();
            }             
            base.Dispose( disposing );
        }
        /// <summary>
        /// Stacks four full-width boxes docked to the top in 19-pixel rows, then places the
        /// use-back-color box and the color picker side by side at y 82. The Controls.Add calls run
        /// in reverse, so showIconsCheck docks first and sits on top.
        /// </summary>
        private void InitializeComponent()
        {
            showIconsCheck = new DevExpress.XtraEditors.CheckEdit();

            showStatesCheck = new DevExpress.XtraEditors.CheckEdit();

            useBackColorCheck = new DevExpress.XtraEditors.CheckEdit();

            backColorEdit = new DevExpress.XtraEditors.ColorEdit();

            showScrollbarCheck = new DevExpress.XtraEditors.CheckEdit();

            colorsAutocorrectionCheck = new DevExpress.XtraEditors.CheckEdit();

            ((System.ComponentModel.ISupportInitialize)( showIconsCheck.Properties )).BeginInit();

            ((System.ComponentModel.ISupportInitialize)( showStatesCheck.Properties )).BeginInit();

            ((System.ComponentModel.ISupportInitialize)( useBackColorCheck.Properties )).BeginInit();

            ((System.ComponentModel.ISupportInitialize)( backColorEdit.Properties )).BeginInit();

            ((System.ComponentModel.ISupportInitialize)( showScrollbarCheck.Properties )).BeginInit();

            ((System.ComponentModel.ISupportInitialize)( colorsAutocorrectionCheck.Properties )).BeginInit();

            SuspendLayout();

            showIconsCheck.Dock = System.Windows.Forms.DockStyle.Top;

            showIconsCheck.Location = new System.Drawing.Point( 0, 0 );

            showIconsCheck.Name = "usrIMmMntn";

            showIconsCheck.Properties.Caption = "{IMmRec}";

            showIconsCheck.Size = new System.Drawing.Size( 351, 19 );

            showIconsCheck.TabIndex = 0;

            showStatesCheck.Dock = System.Windows.Forms.DockStyle.Top;

            showStatesCheck.Location = new System.Drawing.Point( 0, 19 );

            showStatesCheck.Name = "usrINOOMD";

            showStatesCheck.Properties.Caption = "{INOOvHOOld}";

            showStatesCheck.Size = new System.Drawing.Size( 351, 19 );

            showStatesCheck.TabIndex = 1;

            showScrollbarCheck.Dock = System.Windows.Forms.DockStyle.Top;

            showScrollbarCheck.Location = new System.Drawing.Point( 0, 38 );

            showScrollbarCheck.Name = "usrIIRA";

            showScrollbarCheck.Properties.Caption = "{IIDeRD}";

            showScrollbarCheck.Size = new System.Drawing.Size( 351, 19 );

            showScrollbarCheck.TabIndex = 2;

            colorsAutocorrectionCheck.Dock = System.Windows.Forms.DockStyle.Top;

            colorsAutocorrectionCheck.Location = new System.Drawing.Point( 0, 57 );

            colorsAutocorrectionCheck.Name = "usrINBOTv";

            colorsAutocorrectionCheck.Properties.Caption = "{INBOTv}";

            colorsAutocorrectionCheck.Size = new System.Drawing.Size( 351, 19 );

            colorsAutocorrectionCheck.TabIndex = 3;

            useBackColorCheck.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )

            | System.Windows.Forms.AnchorStyles.Right ) ));

            useBackColorCheck.Location = new System.Drawing.Point( 0, 82 );

            useBackColorCheck.Name = "usrINBBC";

            useBackColorCheck.Properties.Caption = "{IS BC}";

            useBackColorCheck.Size = new System.Drawing.Size( 194, 19 );

            useBackColorCheck.TabIndex = 4;

            useBackColorCheck.CheckedChanged += new EventHandler( OnUseBackColorCheckedChanged );

            backColorEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;

            backColorEdit.EditValue = global::System.Drawing.Color.Empty;

            backColorEdit.Location = new System.Drawing.Point( 200, 82 );

            backColorEdit.Name = "usrIPC";

            backColorEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton( global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )});

            backColorEdit.Properties.ShowSystemColors = false;

            backColorEdit.Size = new System.Drawing.Size( 148, 20 );

            backColorEdit.TabIndex = 5;

            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            Controls.Add( backColorEdit );

            Controls.Add( useBackColorCheck );

            Controls.Add( colorsAutocorrectionCheck );

            Controls.Add( showScrollbarCheck );

            Controls.Add( showStatesCheck );

            Controls.Add( showIconsCheck );

            Name = "usrIACMIOptSheet";

            Size = new System.Drawing.Size( 351, 264 );

            Text = "{IAppr}";

            SetControlSettings += new ControlSettingsEventHandler( OnSetControlSettings );

            GetControlSettings += new ControlSettingsEventHandler(OnGetControlSettings);

            ((System.ComponentModel.ISupportInitialize)( showIconsCheck.Properties )).EndInit();

            ((System.ComponentModel.ISupportInitialize)( showStatesCheck.Properties )).EndInit();

            ((System.ComponentModel.ISupportInitialize)( useBackColorCheck.Properties )).EndInit();

            ((System.ComponentModel.ISupportInitialize)( backColorEdit.Properties )).EndInit();

            ((System.ComponentModel.ISupportInitialize)( showScrollbarCheck.Properties )).EndInit();

            ((System.ComponentModel.ISupportInitialize)( colorsAutocorrectionCheck.Properties )).EndInit();

            ResumeLayout( false );
        }
    }
}
