/*
 * A start-screen panel where the user names a new scheme and creates it. On load it sets a regex
 * mask on the name box, copies the existing schemes from the app settings and validates once. Each
 * buffered edit validates again, and the Next button is enabled only for a non-blank name that no
 * copied scheme already uses. Next, or Enter in the box, raises SchemeOpening, imports a scheme
 * under a fresh Guid, captions it with the trimmed name and refreshes the app state and main
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.StartForm
{
    public class NewSchemeStartElement : StartElementBase
    {
        /// <summary>
        /// Snapshot taken at load, outside design mode; validation reads it only when the name is
        /// non-blank.
        /// </summary>
        private List<AGScheme> includedSchemes;

        private EventHandler evt_SchemeOpening;

        private IContainer components;

        private LayoutControl layoutControl;

        private LayoutControlGroup layoutControlGroup;

        private SimpleButton btNext;

        private LayoutControlItem layoutItemNext;

        private DXErrorProvider errorProvider;

        private LayoutControl mainLayoutControl;

        private LayoutControlGroup mainLayoutGroup;

        private LayoutControlItem layoutItemContainer;

        private TextEdit teNewScheme;

        private LayoutControlItem layoutItemName;

        public event EventHandler SchemeOpening
        {
            add
            {
                // Lock-free subscribe: retry the CompareExchange until no other thread swapped the
                // delegate between the read and the write, so concurrent subscriptions are not
                // lost.
                EventHandler currentHandlers = evt_SchemeOpening;
                EventHandler previousHandlers;
                do
                {
                    previousHandlers = currentHandlers;
                    EventHandler combinedHandlers = (EventHandler)Delegate.Combine(previousHandlers, value);
                    currentHandlers = Interlocked.CompareExchange(ref evt_SchemeOpening, combinedHandlers, previousHandlers);
                }
                while (currentHandlers != previousHandlers);
            }
            remove
            {
                EventHandler currentHandlers = evt_SchemeOpening;
                EventHandler previousHandlers;
                do
                {
                    previousHandlers = currentHandlers;
                    EventHandler remainingHandlers = (EventHandler)Delegate.Remove(previousHandlers, value);
                    currentHandlers = Interlocked.CompareExchange(ref evt_SchemeOpening, remainingHandlers, previousHandlers);
                }
                while (currentHandlers != previousHandlers);
            }
        }

        [Translatable]
        public string str_CantBeEmpty = StringDecoder.DecodeString("", 58315);

        [Translatable]
        public string str_SchemeSameName = StringDecoder.DecodeString("", 58550);

        public override bool CanGoBack => true;

        /// <summary>
        /// Trimmed, so "  Main " is checked and stored as "Main".
        /// </summary>
        public string NewSchemeName => teNewScheme.Text.Trim();

        public NewSchemeStartElement()
        {
            InitializeComponent();
        }

        private void NewSchemeStartElement_Load(object sender, EventArgs e)
        {
            teNewScheme.Properties.Mask.MaskType = MaskType.RegEx;
            // The mask is assembled around the platform's invalid file-name characters, so the
            // editor restricts what can be typed.
            teNewScheme.Properties.Mask.EditMask = StringDecoder.DecodeString("", 57890) + string.Join(StringDecoder.DecodeString("", 59652), Path.GetInvalidFileNameChars()) + StringDecoder.DecodeString("", 59331);
            if (!base.DesignMode)
            {
                includedSchemes = new List<AGScheme>(AppState.AppSettings.includedSchemes);
            }
            // Running once here leaves Next disabled while the box starts empty.
            ValidateSchemeName();
            teNewScheme.Focus();
        }

        private void teNewScheme_EditValueChanged(object sender, EventArgs e)
        {
            ValidateSchemeName();
        }

        private void ValidateSchemeName()
        {
            bool nameValid = true;
            errorProvider.ClearErrors();
            if (!string.IsNullOrWhiteSpace(NewSchemeName))
            {
                // CurrentCulture equality is case-sensitive, so "main" does not clash with an
                // existing "Main".
                if (includedSchemes.Any((AGScheme e) => e.Name.Equals(NewSchemeName, StringComparison.CurrentCulture)))
                {
                    nameValid = false;
                    // A duplicate shows a warning icon and an empty name a critical one; both
                    // disable Next.
                    errorProvider.SetError(teNewScheme, str_SchemeSameName, ErrorType.Warning);
                }
            }
            else
            {
                nameValid = false;
                errorProvider.SetError(teNewScheme, str_CantBeEmpty, ErrorType.Critical);
            }
            btNext.Enabled = nameValid;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            NewSchemeClick();
        }

        protected virtual void OnSchemeOpening()
        {
            evt_SchemeOpening?.Invoke(this, EventArgs.Empty);
        }

        private async void NewSchemeClick()
        {
            if (btNext.Enabled)
            {
                // Raised before the import starts, so listeners react before the new scheme is
                // loaded.
                OnSchemeOpening();
                await AppState.ImportSchemeAsync(Guid.NewGuid(), SchemeOpenMode.Standard, null);
                ((MultiCaption)AppState.AppSettings.CurrentScheme).Caption = NewSchemeName;
                AppState.RefreshSchemeState();
                AppState.MainWindow.SelectRootNode();
            }
        }

        private void NewSchemeStartElement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Consumes Enter so the editor itself does not act on the key.
                e.SuppressKeyPress = true;
                e.Handled = true;
                if (btNext.Enabled)
                {
                    NewSchemeClick();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the error provider, so disposing it releases that too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests the name box and Next button in a layout capped at 250–320 px wide, centred in a
        /// full-size outer layout. Buffered EditValueChanged with a 400 ms delay runs validation
        /// after typing pauses, not on each key.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            layoutControl = new LayoutControl();
            btNext = new SimpleButton();
            teNewScheme = new TextEdit();
            layoutControlGroup = new LayoutControlGroup();
            layoutItemName = new LayoutControlItem();
            layoutItemNext = new LayoutControlItem();
            errorProvider = new DXErrorProvider(components);
            mainLayoutControl = new LayoutControl();
            mainLayoutGroup = new LayoutControlGroup();
            layoutItemContainer = new LayoutControlItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)teNewScheme.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup).BeginInit();
            ((ISupportInitialize)layoutItemName).BeginInit();
            ((ISupportInitialize)layoutItemNext).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)mainLayoutControl).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((ISupportInitialize)mainLayoutGroup).BeginInit();
            ((ISupportInitialize)layoutItemContainer).BeginInit();
            SuspendLayout();

            layoutControl.Controls.Add(btNext);
            layoutControl.Controls.Add(teNewScheme);
            layoutControl.Location = new Point(47, 39);
            layoutControl.MaximumSize = new Size(320, 58);
            layoutControl.MinimumSize = new Size(250, 58);
            layoutControl.Name = StringDecoder.DecodeString("", 62665);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(652, 297, 650, 400);
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(320, 58);
            layoutControl.TabIndex = 0;
            layoutControl.Text = StringDecoder.DecodeString("", 58675);

            btNext.AutoWidthInLayoutControl = true;
            btNext.Location = new Point(253, 29);
            btNext.Name = StringDecoder.DecodeString("", 63026);
            btNext.Padding = new Padding(10, 0, 10, 0);
            btNext.Size = new Size(62, 22);
            btNext.StyleController = layoutControl;
            btNext.TabIndex = 5;
            btNext.Text = StringDecoder.DecodeString("", 63354);
            btNext.Click += btNext_Click;

            errorProvider.SetIconAlignment(teNewScheme, ErrorIconAlignment.MiddleRight);
            teNewScheme.Location = new Point(78, 5);
            teNewScheme.Name = StringDecoder.DecodeString("", 57385);
            teNewScheme.Properties.EditValueChangedDelay = 400;
            teNewScheme.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            teNewScheme.Size = new Size(237, 20);
            teNewScheme.StyleController = layoutControl;
            teNewScheme.TabIndex = 4;
            teNewScheme.EditValueChanged += teNewScheme_EditValueChanged;
            teNewScheme.KeyDown += NewSchemeStartElement_KeyDown;

            layoutControlGroup.CustomizationFormText = StringDecoder.DecodeString("", 63089);
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutItemName, layoutItemNext });
            layoutControlGroup.Name = StringDecoder.DecodeString("", 63089);
            layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup.Size = new Size(320, 58);
            layoutControlGroup.Text = StringDecoder.DecodeString("", 58675);
            layoutControlGroup.TextVisible = false;

            layoutItemName.Control = teNewScheme;
            layoutItemName.Location = new Point(0, 0);
            layoutItemName.Name = StringDecoder.DecodeString("", 63665);
            layoutItemName.Size = new Size(314, 24);
            layoutItemName.Text = StringDecoder.DecodeString("", 63513);
            layoutItemName.TextSize = new Size(70, 13);

            layoutItemNext.Control = btNext;
            layoutItemNext.ControlAlignment = ContentAlignment.TopRight;
            layoutItemNext.CustomizationFormText = StringDecoder.DecodeString("", 62587);
            layoutItemNext.Location = new Point(0, 24);
            layoutItemNext.Name = StringDecoder.DecodeString("", 62587);
            layoutItemNext.Size = new Size(314, 28);
            layoutItemNext.Text = StringDecoder.DecodeString("", 58675);
            layoutItemNext.TextSize = new Size(0, 0);
            layoutItemNext.TextVisible = false;
            layoutItemNext.TrimClientAreaToControl = false;

            errorProvider.ContainerControl = this;

            mainLayoutControl.Controls.Add(layoutControl);
            mainLayoutControl.Dock = DockStyle.Fill;
            mainLayoutControl.Location = new Point(0, 0);
            mainLayoutControl.Name = StringDecoder.DecodeString("", 58445);
            mainLayoutControl.Root = mainLayoutGroup;
            mainLayoutControl.Size = new Size(415, 136);
            mainLayoutControl.TabIndex = 1;

            mainLayoutGroup.CustomizationFormText = StringDecoder.DecodeString("", 63150);
            mainLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            mainLayoutGroup.GroupBordersVisible = false;
            mainLayoutGroup.Items.AddRange(new BaseLayoutItem[] { layoutItemContainer });
            mainLayoutGroup.Name = StringDecoder.DecodeString("", 63150);
            mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            mainLayoutGroup.Size = new Size(415, 136);
            mainLayoutGroup.Text = StringDecoder.DecodeString("", 58675);
            mainLayoutGroup.TextVisible = false;

            layoutItemContainer.Control = layoutControl;
            layoutItemContainer.ControlAlignment = ContentAlignment.MiddleCenter;
            layoutItemContainer.CustomizationFormText = StringDecoder.DecodeString("", 59583);
            layoutItemContainer.Location = new Point(0, 0);
            layoutItemContainer.Name = StringDecoder.DecodeString("", 59583);
            layoutItemContainer.Size = new Size(415, 136);
            layoutItemContainer.Text = StringDecoder.DecodeString("", 58675);
            layoutItemContainer.TextSize = new Size(0, 0);
            layoutItemContainer.TextVisible = false;
            layoutItemContainer.TrimClientAreaToControl = false;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Name = StringDecoder.DecodeString("", 57598);
            Size = new Size(415, 136);
            Load += NewSchemeStartElement_Load;

            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)teNewScheme.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup).EndInit();
            ((ISupportInitialize)layoutItemName).EndInit();
            ((ISupportInitialize)layoutItemNext).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)mainLayoutControl).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)mainLayoutGroup).EndInit();
            ((ISupportInitialize)layoutItemContainer).EndInit();
            ResumeLayout(false);
        }
    }
}
