/*
 * Login step of the start form: an AuthControl sits centred inside two nested layout controls,
 * with a progress panel that takes its place while authentication runs. AuthenticationStarted
 * swaps in the progress panel and a wait cursor. Error swaps them back and shows a message box.
 * Authenticated passes the new data loader to the abstract CallNextForm, then restores the view.
 * Handlers that change the layout marshal to the UI thread through Invoke.
 */
namespace AutoGRAPHShell.UI.StartForm
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using AG.Resources;

    using AGInterfaces;

    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.UI.Controls;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraWaitForm;

    using DryIoc;

    using ServerProtocol.Universal;
    using ServerProtocol.Universal.DataLoaders;

    /// <summary>
    /// Форма входа
    /// </summary>
    public abstract class AuthStartElementBase : StartElementBase
    {
        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private DXErrorProvider dxErrorProvider1;
        private LayoutControl layoutControl2;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private ProgressPanel progressPanel1;
        private LayoutControlItem layoutControlItem3;
        private AuthControl authControl;
        private LayoutControlItem layoutControlItem2;

        /// <summary>
        /// InitializeComponent resolves IDataLoaderCreator from the global DryIoc container for the
        /// auth control, so that service must be registered before this element is constructed.
        /// </summary>
        protected AuthStartElementBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called from the Authenticated handler, which does not marshal to the UI thread first, so
        /// implementations handle Invoke themselves.
        /// </summary>
        protected abstract void CallNextForm(IDataLoader dataLoader);

        public override bool CanGoBack => true;

        /// <summary>
        /// Reads whatever the auth control currently holds, so callers such as CallNextForm should
        /// read it right after authentication.
        /// </summary>
        protected RecentConnectionInfo GetConnectionInfo()
        {
            return this.authControl.GetConnectionInfo();
        }

        #region Invokes

        /// <summary>
        /// Wired to both Load and ParentChanged, so the progress caption is refreshed from
        /// str_Loading whenever the element is shown or re-parented.
        /// </summary>
        private void ParentChangedInvoke(object sender, EventArgs e)
        {
            this.progressPanel1.Caption = str_Loading;
        }

        /// <summary>
        /// Hides the auth control's layout item and shows the progress panel's item until the
        /// finished method reverses the swap.
        /// </summary>
        private void authControl_AuthenticationStartedInvoke()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(this.authControl_AuthenticationStartedInvoke));
                return;
            }
            this.UseWaitCursor = true;
            this.layoutControlItem3.Visibility = LayoutVisibility.Always;
            this.layoutControlItem2.Visibility = LayoutVisibility.Never;
        }

        private void authControl_AuthenticationFinishedInvoke()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(this.authControl_AuthenticationFinishedInvoke));
                return;
            }
            this.UseWaitCursor = false;
            this.layoutControlItem3.Visibility = LayoutVisibility.Never;
            this.layoutControlItem2.Visibility = LayoutVisibility.Always;
        }
        /// <summary>
        /// Public fields marked Translatable so their text can be replaced per language; defaults
        /// come from the resource messages.
        /// </summary>
        [Translatable]
        public string str_Error = Messages.strError;
        [Translatable]
        public string str_Loading = Messages.strLoading;
        #endregion

        #region Обработчики событий

        private void authControl_AuthenticationStarted(object sender, EventArgs e)
        {
            authControl_AuthenticationStartedInvoke();
        }

        private void authControl_Error(object sender, ErrorEventArgs e)
        {
            // Invoke and the message box need a window handle, so events that arrive after the
            // handle is gone are ignored.
            if (!IsHandleCreated)
                return;
            authControl_AuthenticationFinishedInvoke();
            XtraMessageBox.Show(e.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void authControl_Authenticated(object sender, AuthenticatedEventArgs e)
        {
            if (!IsHandleCreated)
                return;
            // The next step is requested before the view is restored, so the progress panel stays
            // visible until CallNextForm returns.
            CallNextForm(e.DataLoader);
            authControl_AuthenticationFinishedInvoke();
        }
        #endregion
        /// <summary>
        /// Only the designer components container is released here; child controls are disposed by
        /// the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.layoutControl1 = new LayoutControl();
            this.authControl = new AuthControl(GlobalSettings.Container.Resolve<IDataLoaderCreator>());
            this.progressPanel1 = new ProgressPanel();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this.dxErrorProvider1 = new DXErrorProvider(this.components);
            this.layoutControl2 = new LayoutControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.Root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((ISupportInitialize)this.dxErrorProvider1).BeginInit();
            ((ISupportInitialize)this.layoutControl2).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            this.SuspendLayout();
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.authControl);
            this.layoutControl1.Controls.Add(this.progressPanel1);
            this.layoutControl1.Location = new Point(70, 70);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.MaximumSize = new Size(320, 105);
            this.layoutControl1.MinimumSize = new Size(250, 105);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(754, 365, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new Size(320, 105);
            this.layoutControl1.TabIndex = 0;
            this.authControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.authControl.Font = new Font("Tahoma", 9F);
            this.authControl.Location = new Point(3, 3);
            this.authControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.authControl.MinimumSize = new Size(250, 80);
            this.authControl.Name = "authControl";
            this.authControl.Size = new Size(314, 80);
            this.authControl.TabIndex = 11;
            this.authControl.AuthenticationStarted += new EventHandler(this.authControl_AuthenticationStarted);
            this.authControl.Error += new EventHandler<ErrorEventArgs>(this.authControl_Error);
            this.authControl.Authenticated += new EventHandler<AuthenticatedEventArgs>(this.authControl_Authenticated);
            this.progressPanel1.Appearance.BackColor = Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.BarAnimationElementThickness = 2;
            this.progressPanel1.Caption = "";
            this.progressPanel1.ContentAlignment = ContentAlignment.MiddleCenter;
            this.progressPanel1.Cursor = Cursors.AppStarting;
            this.progressPanel1.Description = "";
            this.progressPanel1.Location = new Point(5, 84);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new Size(310, 16);
            this.progressPanel1.StyleController = this.layoutControl1;
            this.progressPanel1.TabIndex = 10;
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] {
                this.layoutControlItem3,
                this.layoutControlItem2
            });
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Root.Size = new Size(320, 105);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            this.layoutControlItem3.Control = this.progressPanel1;
            this.layoutControlItem3.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new Point(0, 79);
            this.layoutControlItem3.MinSize = new Size(54, 20);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(314, 20);
            this.layoutControlItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Root";
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.Visibility = LayoutVisibility.Never;
            this.layoutControlItem2.Control = this.authControl;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new Point(0, 0);
            this.layoutControlItem2.MinSize = new Size(1, 1);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new Size(314, 79);
            this.layoutControlItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "Root";
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.dxErrorProvider1.ContainerControl = this;
            this.layoutControl2.AllowCustomization = false;
            this.layoutControl2.Controls.Add(this.layoutControl1);
            this.layoutControl2.Dock = DockStyle.Fill;
            this.layoutControl2.Location = new Point(0, 0);
            this.layoutControl2.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(803, 315, 650, 400);
            this.layoutControl2.Root = this.layoutControlGroup1;
            this.layoutControl2.Size = new Size(461, 270);
            this.layoutControl2.TabIndex = 1;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                this.layoutControlItem1
            });
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(461, 270);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem1.Control = this.layoutControl1;
            this.layoutControlItem1.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(461, 270);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem1.TrimClientAreaToControl = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl2);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new Size(250, 80);
            this.Name = "StartForm";
            this.Size = new Size(461, 270);
            this.Load += new EventHandler(this.ParentChangedInvoke);
            this.ParentChanged += new EventHandler(this.ParentChangedInvoke);
            ((ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)this.Root).EndInit();
            ((ISupportInitialize)this.layoutControlItem3).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            ((ISupportInitialize)this.dxErrorProvider1).EndInit();
            ((ISupportInitialize)this.layoutControl2).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
