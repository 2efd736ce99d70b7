/*
 * Hosts a start-screen element where the user names and creates a new scheme. On load, the name
 * editor is masked to exclude certain characters, the names of the included schemes are copied,
 * and the name is checked. Each buffered edit checks it again, and the create button is enabled
 * only for a valid name. Creating raises SchemeOpening first, then awaits the module start, then
 * gives the current scheme the trimmed name.
 */
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.StartForm
{
    public partial class NewSchemeStartElement : StartElementBase
    {
        #region Fields

        /// <summary>
        /// Snapshot of the included schemes taken at load; duplicate checks compare against this
        /// copy.
        /// </summary>
        List<AGScheme> oldNames;
        EventHandler schemeOpening;

        IContainer components;
        LayoutControl innerLayoutControl;
        LayoutControlGroup innerLayoutGroup;
        SimpleButton NewSchemeButton;
        LayoutControlItem buttonLayoutItem;
        DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        LayoutControl outerLayoutControl;
        LayoutControlGroup outerLayoutGroup;
        LayoutControlItem innerLayoutItem;
        TextEdit NewSchemeNameEdit;
        LayoutControlItem nameLayoutItem;

        #endregion

        #region Constructors

        public NewSchemeStartElement()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        public event EventHandler SchemeOpening
        {
            // Add and remove lock on the instance, so subscribing is serialized.
            add { lock (this) schemeOpening += value; }
            remove { lock (this) schemeOpening -= value; }
        }

        #endregion

        #region Properties

        public override bool CanGoBack => true;

        public string NewSchemeName => NewSchemeNameEdit.Text.Trim();

        [Translatable]
        public string str_CantBeEmpty = "Cannot be empty.";

        [Translatable]
        public string str_SchemeSameName = "A scheme with this name already exists.";

        #endregion

        #region Methods

        void StartForm_Load(object sender, EventArgs e)
        {
            NewSchemeNameEdit.Properties.Mask.MaskType = MaskType.RegEx;
            // A regex character class that excludes the listed characters plus the platform's
            // invalid file-name characters; the trailing + requires at least one character.
            NewSchemeNameEdit.Properties.Mask.EditMask = @"[^\\/:*?""<>|" + string.Join("", Path.GetInvalidFileNameChars()) + "]+";

            if (!DesignMode)
                oldNames = new List<AGScheme>(AppStartup.AppSettings.includedSchemes);

            ValidateName();
            NewSchemeNameEdit.Focus();
        }

        void NewSchemeNameEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateName();
        }

        void ValidateName()
        {
            var ok = true;
            errorProvider.ClearErrors();

            if (string.IsNullOrWhiteSpace(NewSchemeName))
            {
                errorProvider.SetError(NewSchemeNameEdit, str_CantBeEmpty, ErrorType.Critical);
                ok = false;
            }
            else if (oldNames.Any(x => x.Name.Equals(NewSchemeName, StringComparison.CurrentCulture)))
            {
                errorProvider.SetError(NewSchemeNameEdit, str_SchemeSameName, ErrorType.Warning);
                ok = false;
            }

            // The button's Enabled state is the validation result that CreateScheme later checks.
            NewSchemeButton.Enabled = ok;
        }

        void NewSchemeButton_Click(object sender, EventArgs e)
        {
            CreateScheme();
        }

        protected virtual void OnSchemeOpening()
        {
            // With no subscribers, nothing is raised.
            if (schemeOpening == null)
                return;
            schemeOpening(this, EventArgs.Empty);
        }

        async void CreateScheme()
        {
            // Guards against creating a scheme while the name is invalid.
            if (NewSchemeButton.Enabled)
            {
                OnSchemeOpening();

                // A fresh Guid is passed on each creation; the caption is set only after this
                // start completes.
                await AppStartup.StartModuleAsync(Guid.NewGuid(), default(LaunchOptions), null);
                ((MultiCaption)AppStartup.AppSettings.CurrentScheme).Caption = NewSchemeName;

                AppStartup.ApplySchemeChanges();
                AppStartup.MainWindow.cuw();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the error provider, so it is disposed here.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name editor fires EditValueChanged in buffered mode with a 400 ms delay, so
        /// validation runs after typing pauses, not on every keystroke.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            innerLayoutControl = new LayoutControl();
            NewSchemeButton = new SimpleButton();
            NewSchemeNameEdit = new TextEdit();
            innerLayoutGroup = new LayoutControlGroup();
            nameLayoutItem = new LayoutControlItem();
            buttonLayoutItem = new LayoutControlItem();
            errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            outerLayoutControl = new LayoutControl();
            outerLayoutGroup = new LayoutControlGroup();
            innerLayoutItem = new LayoutControlItem();
            ((ISupportInitialize)innerLayoutControl).BeginInit();
            innerLayoutControl.SuspendLayout();
            ((ISupportInitialize)NewSchemeNameEdit.Properties).BeginInit();
            ((ISupportInitialize)innerLayoutGroup).BeginInit();
            ((ISupportInitialize)nameLayoutItem).BeginInit();
            ((ISupportInitialize)buttonLayoutItem).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)outerLayoutControl).BeginInit();
            outerLayoutControl.SuspendLayout();
            ((ISupportInitialize)outerLayoutGroup).BeginInit();
            ((ISupportInitialize)innerLayoutItem).BeginInit();
            SuspendLayout();

            innerLayoutControl.Controls.Add(NewSchemeButton);
            innerLayoutControl.Controls.Add(NewSchemeNameEdit);
            innerLayoutControl.Location = new Point(47, 39);
            innerLayoutControl.MaximumSize = new Size(320, 58);
            innerLayoutControl.MinimumSize = new Size(250, 58);
            innerLayoutControl.Name = StringResolver.Decode("", 62875);
            innerLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(652, 297, 650, 400);
            innerLayoutControl.Root = innerLayoutGroup;
            innerLayoutControl.Size = new Size(320, 58);
            innerLayoutControl.TabIndex = 0;
            innerLayoutControl.Text = StringResolver.Decode("", 61755);

            NewSchemeButton.AutoWidthInLayoutControl = true;
            NewSchemeButton.Location = new Point(253, 29);
            NewSchemeButton.Name = StringResolver.Decode("", 58923);
            NewSchemeButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            NewSchemeButton.Size = new Size(62, 22);
            NewSchemeButton.StyleController = innerLayoutControl;
            NewSchemeButton.TabIndex = 5;
            NewSchemeButton.Text = StringResolver.Decode("", 57419);
            NewSchemeButton.Click += NewSchemeButton_Click;

            errorProvider.SetIconAlignment(NewSchemeNameEdit, ErrorIconAlignment.MiddleRight);

            NewSchemeNameEdit.Location = new Point(78, 5);
            NewSchemeNameEdit.Name = StringResolver.Decode("", 59382);
            NewSchemeNameEdit.Properties.EditValueChangedDelay = 400;
            NewSchemeNameEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            NewSchemeNameEdit.Size = new Size(237, 20);
            NewSchemeNameEdit.StyleController = innerLayoutControl;
            NewSchemeNameEdit.TabIndex = 4;
            NewSchemeNameEdit.EditValueChanged += NewSchemeNameEdit_EditValueChanged;
            NewSchemeNameEdit.KeyDown += NewSchemeNameEdit_KeyDown;

            innerLayoutGroup.CustomizationFormText = StringResolver.Decode("", 62767);
            innerLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            innerLayoutGroup.GroupBordersVisible = false;
            innerLayoutGroup.Items.AddRange(new BaseLayoutItem[] { nameLayoutItem, buttonLayoutItem });
            innerLayoutGroup.Name = StringResolver.Decode("", 62767);
            innerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            innerLayoutGroup.Size = new Size(320, 58);
            innerLayoutGroup.Text = StringResolver.Decode("", 61755);
            innerLayoutGroup.TextVisible = false;

            nameLayoutItem.Control = NewSchemeNameEdit;
            nameLayoutItem.Location = new Point(0, 0);
            nameLayoutItem.Name = StringResolver.Decode("", 57721);
            nameLayoutItem.Size = new Size(314, 24);
            nameLayoutItem.Text = StringResolver.Decode("", 59184);
            nameLayoutItem.TextSize = new Size(70, 13);

            buttonLayoutItem.Control = NewSchemeButton;
            buttonLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            buttonLayoutItem.CustomizationFormText = StringResolver.Decode("", 62473);
            buttonLayoutItem.Location = new Point(0, 24);
            buttonLayoutItem.Name = StringResolver.Decode("", 62473);
            buttonLayoutItem.Size = new Size(314, 28);
            buttonLayoutItem.Text = StringResolver.Decode("", 61755);
            buttonLayoutItem.TextSize = new Size(0, 0);
            buttonLayoutItem.TextVisible = false;
            buttonLayoutItem.TrimClientAreaToControl = false;

            errorProvider.ContainerControl = this;

            outerLayoutControl.Controls.Add(innerLayoutControl);
            outerLayoutControl.Dock = DockStyle.Fill;
            outerLayoutControl.Location = new Point(0, 0);
            outerLayoutControl.Name = StringResolver.Decode("", 62839);
            outerLayoutControl.Root = outerLayoutGroup;
            outerLayoutControl.Size = new Size(415, 136);
            outerLayoutControl.TabIndex = 1;

            outerLayoutGroup.CustomizationFormText = StringResolver.Decode("", 62429);
            outerLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            outerLayoutGroup.GroupBordersVisible = false;
            outerLayoutGroup.Items.AddRange(new BaseLayoutItem[] { innerLayoutItem });
            outerLayoutGroup.Name = StringResolver.Decode("", 62429);
            outerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            outerLayoutGroup.Size = new Size(415, 136);
            outerLayoutGroup.Text = StringResolver.Decode("", 61755);
            outerLayoutGroup.TextVisible = false;

            innerLayoutItem.Control = innerLayoutControl;
            innerLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            innerLayoutItem.CustomizationFormText = StringResolver.Decode("", 60614);
            innerLayoutItem.Location = new Point(0, 0);
            innerLayoutItem.Name = StringResolver.Decode("", 60614);
            innerLayoutItem.Size = new Size(415, 136);
            innerLayoutItem.Text = StringResolver.Decode("", 61755);
            innerLayoutItem.TextSize = new Size(0, 0);
            innerLayoutItem.TextVisible = false;
            innerLayoutItem.TrimClientAreaToControl = false;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(outerLayoutControl);
            Name = StringResolver.Decode("", 57635);
            Size = new Size(415, 136);
            Load += StartForm_Load;

            ((ISupportInitialize)innerLayoutControl).EndInit();
            innerLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)NewSchemeNameEdit.Properties).EndInit();
            ((ISupportInitialize)innerLayoutGroup).EndInit();
            ((ISupportInitialize)nameLayoutItem).EndInit();
            ((ISupportInitialize)buttonLayoutItem).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)outerLayoutControl).EndInit();
            outerLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)outerLayoutGroup).EndInit();
            ((ISupportInitialize)innerLayoutItem).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
