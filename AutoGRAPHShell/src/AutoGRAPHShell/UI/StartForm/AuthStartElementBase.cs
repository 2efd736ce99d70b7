/*
 * Shows an authentication control in nested layouts and swaps it for a progress panel while
 * authentication runs. The control's events drive the flow: a start shows progress, an error
 * restores the form and shows a message box, and success passes the data loader to the subclass's
 * CallNextForm before the form is restored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraWaitForm;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using AGInterfaces;
using LayoutVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility;

namespace AutoGRAPHShell.UI.StartForm
{
    public abstract class AuthStartElementBase : StartElementBase
    {
        #region Translatable

        [Translatable]
        public String str_Error = "Error";

        [Translatable]
        public String str_Loading = "Loading";
        #endregion

        protected AuthStartElementBase()
        {
            InitializeComponent();
        }

        public override bool CanGoBack
        {
            get { return true; }
        }

        #region event handlers

        /// <summary>
        /// The designer sets a fixed caption, so this copies the current str_Loading value into the
        /// panel on Load and on every ParentChanged.
        /// </summary>
        private void RefreshProgressCaption(object sender, EventArgs e)
        {
            progressPanel.Caption = str_Loading;
        }

        private void EnableAuthenticationProgress()
        {
            // Off the UI thread, this re-runs itself synchronously through Invoke and returns, so
            // the layout changes happen only on the control's thread.
            if (InvokeRequired)
            {
                Invoke(new Action(EnableAuthenticationProgress));
                return;
            }

            UseWaitCursor = true;
            authControlLayoutControlItem.Visibility = LayoutVisibility.Never;
            progressLayoutControlItem.Visibility = LayoutVisibility.Always;
        }

        /// <summary>
        /// This mirrors EnableAuthenticationProgress, with the same thread marshalling: it clears
        /// the wait cursor and shows the auth control again.
        /// </summary>
        private void DisableAuthenticationProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(DisableAuthenticationProgress));
                return;
            }

            UseWaitCursor = false;
            progressLayoutControlItem.Visibility = LayoutVisibility.Never;
            authControlLayoutControlItem.Visibility = LayoutVisibility.Always;
        }

        protected RecentConnectionInfo GetConnectionInfo()
        {
            return authControl.GetConnectionInfo();
        }

        private void authControl_AuthenticationStarted(object sender, EventArgs e)
        {
            EnableAuthenticationProgress();
        }

        private void authControl_Error(object sender, AutoGRAPHShell.UI.Controls.ErrorEventArgs e)
        {
            // Events that arrive while no window handle exists are ignored, since Invoke in the
            // progress toggles needs a handle.
            if (!IsHandleCreated)
                return;

            DisableAuthenticationProgress();

            XtraMessageBox.Show(e.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void authControl_Authenticated(object sender, AuthenticatedEventArgs e)
        {
            if (!IsHandleCreated)
                return;

            // CallNextForm runs while the auth control is still hidden, and progress is turned off
            // only after it returns.
            CallNextForm(e.DataLoader);

            DisableAuthenticationProgress();
        }

        #endregion

        #region middle-ware callback routines
        /// <summary>
        /// Subclasses receive the data loader produced by a successful authentication and decide
        /// what comes next.
        /// </summary>
        protected abstract void CallNextForm(IDataLoader dataLoader);
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private LayoutControl authenticationLayoutControl;
        private LayoutControlGroup Root;
        private DXErrorProvider dxErrorProvider;
        private LayoutControl progressLayoutControl;
        private LayoutControlGroup groupLayoutControlGroup;
        private LayoutControlItem authenticationLayoutControlItem;
        private ProgressPanel progressPanel;
        private LayoutControlItem progressLayoutControlItem;
        private AuthControl authControl;
        private LayoutControlItem authControlLayoutControlItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The auth control is built with an IDataLoaderCreator resolved from
        /// GlobalSettings.Container in its current scope. The progress item starts with
        /// LayoutVisibility.Never, so at first only the auth control is visible.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            authenticationLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            authControl = new AutoGRAPHShell.UI.Controls.AuthControl(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataLoaderCreator>());
            progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            progressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            authControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            progressLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            groupLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            authenticationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(authenticationLayoutControl)).BeginInit();
            authenticationLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(authControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressLayoutControl)).BeginInit();
            progressLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(authenticationLayoutControlItem)).BeginInit();
            SuspendLayout();
            // 
            // authenticationLayoutControl
            // 
            authenticationLayoutControl.AllowCustomization = false;
            authenticationLayoutControl.Controls.Add(authControl);
            authenticationLayoutControl.Controls.Add(progressPanel);
            authenticationLayoutControl.Location = new System.Drawing.Point(70, 70);
            authenticationLayoutControl.Margin = new Padding(3, 4, 3, 4);
            authenticationLayoutControl.MaximumSize = new System.Drawing.Size(320, 105);
            authenticationLayoutControl.MinimumSize = new System.Drawing.Size(250, 105);
            authenticationLayoutControl.Name = "authenticationLayoutControl";
            authenticationLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(754, 365, 650, 400);
            authenticationLayoutControl.Root = Root;
            authenticationLayoutControl.Size = new System.Drawing.Size(320, 105);
            authenticationLayoutControl.TabIndex = 0;
            // 
            // authControl
            // 
            authControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            authControl.Font = new System.Drawing.Font("Segoe UI", 9F);
            authControl.Location = new System.Drawing.Point(3, 3);
            authControl.Margin = new Padding(3, 4, 3, 4);
            authControl.MinimumSize = new System.Drawing.Size(250, 80);
            authControl.Name = "authStartControl";
            authControl.Size = new System.Drawing.Size(314, 80);
            authControl.TabIndex = 11;
            authControl.AuthenticationStarted += new System.EventHandler(authControl_AuthenticationStarted);
            authControl.Error += new System.EventHandler<AutoGRAPHShell.UI.Controls.ErrorEventArgs>(authControl_Error);
            authControl.Authenticated += new System.EventHandler<AutoGRAPHShell.UI.Controls.AuthenticatedEventArgs>(authControl_Authenticated);
            // 
            // progressPanel
            // 
            progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            progressPanel.Appearance.Options.UseBackColor = true;
            progressPanel.BarAnimationElementThickness = 2;
            progressPanel.Caption = "Loading";
            progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            progressPanel.Cursor = System.Windows.Forms.Cursors.AppStarting;
            progressPanel.Description = "";
            progressPanel.Location = new System.Drawing.Point(5, 84);
            progressPanel.Name = "progressPanel";
            progressPanel.Size = new System.Drawing.Size(310, 16);
            progressPanel.StyleController = authenticationLayoutControl;
            progressPanel.TabIndex = 10;
            // 
            // Root
            // 
            Root.CustomizationFormText = "Root";
            Root.EnableIndentsWithoutBorders = DefaultBoolean.False;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] { progressLayoutControlItem, authControlLayoutControlItem });
            Root.Name = "groupLayoutControlGroup";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            Root.Size = new System.Drawing.Size(320, 105);
            Root.Text = "groupLayoutControlGroup";
            Root.TextVisible = false;
            // 
            // progressLayoutControlItem
            // 
            progressLayoutControlItem.Control = progressPanel;
            progressLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            progressLayoutControlItem.CustomizationFormText = "progressLayoutControlItem";
            progressLayoutControlItem.Location = new System.Drawing.Point(0, 79);
            progressLayoutControlItem.MinSize = new System.Drawing.Size(54, 20);
            progressLayoutControlItem.Name = "progressLayoutControlItem";
            progressLayoutControlItem.Size = new System.Drawing.Size(314, 20);
            progressLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            progressLayoutControlItem.Text = "progressLayoutControlItem";
            progressLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            progressLayoutControlItem.TextVisible = false;
            progressLayoutControlItem.Visibility = LayoutVisibility.Never;
            // 
            // authControlLayoutControlItem
            // 
            authControlLayoutControlItem.Control = authControl;
            authControlLayoutControlItem.CustomizationFormText = "authControlLayoutControlItem";
            authControlLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            authControlLayoutControlItem.MinSize = new System.Drawing.Size(1, 1);
            authControlLayoutControlItem.Name = "authControlLayoutControlItem";
            authControlLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            authControlLayoutControlItem.Size = new System.Drawing.Size(314, 79);
            authControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            authControlLayoutControlItem.Text = "authControlLayoutControlItem";
            authControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            authControlLayoutControlItem.TextVisible = false;
            // 
            // dxErrorProvider
            // 
            dxErrorProvider.ContainerControl = this;
            // 
            // progressLayoutControl
            // 
            progressLayoutControl.AllowCustomization = false;
            progressLayoutControl.Controls.Add(authenticationLayoutControl);
            progressLayoutControl.Dock = DockStyle.Fill;
            progressLayoutControl.Location = new System.Drawing.Point(0, 0);
            progressLayoutControl.Margin = new Padding(0);
            progressLayoutControl.Name = "progressLayoutControl";
            progressLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(803, 315, 650, 400);
            progressLayoutControl.Root = groupLayoutControlGroup;
            progressLayoutControl.Size = new System.Drawing.Size(461, 270);
            progressLayoutControl.TabIndex = 1;
            // 
            // groupLayoutControlGroup
            // 
            groupLayoutControlGroup.CustomizationFormText = "groupLayoutControlGroup";
            groupLayoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.False;
            groupLayoutControlGroup.GroupBordersVisible = false;
            groupLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] { authenticationLayoutControlItem });
            groupLayoutControlGroup.Name = "groupLayoutControlGroup";
            groupLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            groupLayoutControlGroup.Size = new System.Drawing.Size(461, 270);
            groupLayoutControlGroup.Text = "progressLayoutControlGroup";
            groupLayoutControlGroup.TextVisible = false;
            // 
            // authenticationLayoutControlItem
            // 
            authenticationLayoutControlItem.Control = authenticationLayoutControl;
            authenticationLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            authenticationLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            authenticationLayoutControlItem.Name = "authenticationLayoutControlItem";
            authenticationLayoutControlItem.Size = new System.Drawing.Size(461, 270);
            authenticationLayoutControlItem.Text = "authenticationLayoutControlItem";
            authenticationLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            authenticationLayoutControlItem.TextVisible = false;
            authenticationLayoutControlItem.TrimClientAreaToControl = false;
            // 
            // AuthenticationStartElement
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            Controls.Add(progressLayoutControl);
            Margin = new Padding(3, 4, 3, 4);
            MinimumSize = new System.Drawing.Size(250, 80);
            Name = "AuthenticationStartElement";
            Size = new System.Drawing.Size(461, 270);
            Load += new System.EventHandler(this.RefreshProgressCaption);
            ParentChanged += new System.EventHandler(this.RefreshProgressCaption);
            ((System.ComponentModel.ISupportInitialize)(authenticationLayoutControl)).EndInit();
            authenticationLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(authControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressLayoutControl)).EndInit();
            progressLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(authenticationLayoutControlItem)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
