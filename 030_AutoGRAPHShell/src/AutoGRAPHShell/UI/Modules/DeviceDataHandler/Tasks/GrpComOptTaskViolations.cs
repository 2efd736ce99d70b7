/*
 * A settings page that shows one collapsible layout group per task violation, each hosting a
 * TaskViolationUC editor inside a borderless panel and scrollable control. GetControlSettings
 * fills the page from a TasksViolationSettingsGrpCom by creating a group for each stored
 * violation, and SetControlSettings walks the groups and writes every editor's settings back into
 * that object. The Add button creates a blank group, and a header button removes a group after a
 * Yes/No confirmation. Whenever a group is added or expanded, the others listed in _lGroups are
 * collapsed, and each group caption follows the caption text typed in its editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.Tasks;
using AutoGRAPHShell.UI.Properties;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonsPanelControl;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
    public class GrpComOptTaskViolations : ModuleControl
    {
        internal AGInterfaces.UI.IAutoGRAPHShell AppShell;
        private IContainer components;
        private LayoutControl layoutControl1;
        private PanelControl panelButtons;
        private SimpleButton btnAdd;
        private PanelControl panelGroups;
        private LayoutControl lcGroups;
        private LayoutControlGroup lcgGroups;
        private LayoutControlGroup layoutControlGroupRoot;
        private LayoutControlGroup lcgViolations;
        private LayoutControlItem lciGroups;
        private LayoutControlItem lciButtons;
        /// <summary>
        /// Tracks the violation groups added to lcgGroups so that _CollapseGroups can reach them;
        /// _RemoveGroup takes entries out again.
        /// </summary>
        private readonly System.Collections.Generic.List<LayoutControlGroup> _lGroups = new System.Collections.Generic.List<LayoutControlGroup>();

        /// <summary>
        /// Caption used for a new violation and for an editor whose caption is empty; the next two
        /// texts are the removal dialog's message and title.
        /// </summary>
        [Translatable] public string str_NewViolation = "";
        [Translatable] public string str_Confirmation = "";
        [Translatable] public string str_AreYouSure = "";

        public GrpComOptTaskViolations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds one group per stored violation, in list order, and does nothing when the settings
        /// object has a different type.
        /// </summary>
        void GrpComOptTaskViolations_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var rvs = e.SettingsObject as TasksViolationSettingsGrpCom;
            if (rvs == null) return;
            foreach (var vs in rvs.ViolationSettings)
                GrpComOptTaskViolations_AddUC(vs);
        }

        void GrpComOptTaskViolations_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var rvs = e.SettingsObject as TasksViolationSettingsGrpCom;
            if (rvs == null) return;
            var opts = new System.Collections.Generic.List<TaskViolationSettings>();
            // Follows the nesting that AddUC builds (group item, then PanelControl, then
            // XtraScrollableControl, then TaskViolationUC) and skips any item that does not match
            // it, so the saved order is the on-screen group order.
            foreach (var group in lcgGroups.Items.OfType<LayoutControlGroup>())
                foreach (var item in group.Items.OfType<LayoutControlItem>())
                {
                    var panel = item.Control as PanelControl;
                    if (panel == null) continue;
                    var sc = panel.Controls[0] as XtraScrollableControl;
                    if (sc == null) continue;
                    var tvuc = sc.Controls[0] as TaskViolationUC;
                    if (tvuc == null) continue;
                    opts.Add(tvuc.GetSettings());
                }
            // Replaces the whole list, so violations whose groups were removed are no longer
            // stored.
            rvs.ViolationSettings = opts;
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            GrpComOptTaskViolations_AddUC(null);
        }

        void GrpComOptTaskViolations_AddUC(TaskViolationSettings vs)
        {
            var group = new LayoutControlGroup
            {
                ExpandButtonVisible = true,
                HeaderButtonsLocation = GroupElementLocation.AfterText,
                ExpandOnDoubleClick = true
            };
            // The handler collapses every other tracked group whenever a group in lcGroups
            // expands.
            lcGroups.GroupExpandChanged += _GroupExpandedOrGroup;
            _lGroups.Add(group);
            lcgGroups.AddGroup(group);
            // Collapses all earlier groups so that the new group is the one left open.
            _CollapseGroups(group);

            group.Padding = new Padding(0);

            var btnClose = new ButtonControl { UseCaption = false };
            btnClose.ImageOptions.SvgImage = Resources.wgz;
            group.CustomHeaderButtons.Add(btnClose);
            // The header button raises CustomButtonClick on the group, which asks for confirmation
            // and then removes the group.
            group.CustomButtonClick += _ClickButtonGroup;

            var skin = CommonSkins.GetSkin(layoutControl1.LookAndFeel);
            // Tints the group header with the skin's highlight colour.
            group.AppearanceGroup.ForeColor = skin.Colors[CommonColors.Highlight].normalizedColor();
            group.Text = vs == null ? str_NewViolation : vs.ViolationCaption;

            var panelControl1 = new PanelControl();
            var item = group.AddItem();
            item.Control = panelControl1;
            item.Text = string.Empty;
            item.TextVisible = false;
            item.Padding = new Padding(0);
            item.Size = lcGroups.Size;

            var panel = new XtraScrollableControl { Dock = DockStyle.Fill };
            panelControl1.Controls.Add(panel);
            panelControl1.BorderStyle = BorderStyles.NoBorder;

            // Tag holds a back-reference to the group, so the caption-change handler can find
            // which header to retitle.
            var tvuc = new TaskViolationUC(AppShell, TasksExtenders.GetParametersList(AppShell));
            tvuc.Tag = group;
            // A null argument comes from the Add button and gets fresh settings whose caption is
            // str_NewViolation.
            tvuc.RestoreSettings(vs ?? new TaskViolationSettings
            {
                ViolationCaption = str_NewViolation
            });
            tvuc.Dock = DockStyle.Fill;
            tvuc.OnChangeTaskViolationText += GrpComOptTaskViolations_OnChangeTaskViolationText;

            AppShell.TranslateForm(tvuc);
            panel.Controls.Add(tvuc);
        }

        void GrpComOptTaskViolations_OnChangeTaskViolationText(TaskViolationUC sender, string text)
        {
            var grp = sender.Tag as LayoutControlGroup;
            if (grp == null) return;
            // Empty or null text falls back to str_NewViolation.
            grp.Text = string.IsNullOrEmpty(text) ? str_NewViolation : text;
        }

        void _ClickButtonGroup(object sender, BaseButtonEventArgs e)
        {
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            // The sender is the group that raised CustomButtonClick.
            var group = sender as LayoutControlGroup;
            _RemoveGroup(group);
        }

        private void _RemoveGroup(LayoutControlGroup grp)
        {
            // Walks the items backwards and disposes each hosted panel, and with it the nested
            // editor, before detaching it; the group is then dropped from _lGroups and from
            // lcgGroups.
            for (int i = grp.Items.Count - 1; i > -1; i--)
            {
                var item = grp.Items[i] as LayoutControlItem;
                if (item == null) continue;
                var ctrl = item.Control;
                ctrl.Dispose();
                item.Control = null;
            }
            _lGroups.Remove(grp);
            grp.Items.Clear();
            lcgGroups.Items.RemoveAt(lcgGroups.Items.IndexOf(grp));
        }

        void _GroupExpandedOrGroup(object sender, LayoutGroupEventArgs e)
        {
            // Collapsed groups are ignored, so the collapses made by _CollapseGroups raise the
            // event again without cascading further.
            if (!e.Group.Expanded) return;
            _CollapseGroups(e.Group as LayoutControlGroup);
        }

        private void _CollapseGroups(LayoutControlGroup lang)
        {
            foreach (var group in _lGroups)
                if (group != lang)
                    group.Expanded = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a buttons row held at exactly 30 pixels high (its MinSize and MaxSize
        /// are both 30) sits above panelGroups, which hosts lcGroups; violation groups are added to
        /// lcGroups' root, lcgGroups. The settings events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.panelButtons = new PanelControl();
            this.btnAdd = new SimpleButton();
            this.panelGroups = new PanelControl();
            this.lcGroups = new LayoutControl();
            this.lcgGroups = new LayoutControlGroup();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.lcgViolations = new LayoutControlGroup();
            this.lciGroups = new LayoutControlItem();
            this.lciButtons = new LayoutControlItem();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((ISupportInitialize)(this.panelGroups)).BeginInit();
            this.panelGroups.SuspendLayout();
            ((ISupportInitialize)(this.lcGroups)).BeginInit();
            ((ISupportInitialize)(this.lcgGroups)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((ISupportInitialize)(this.lcgViolations)).BeginInit();
            ((ISupportInitialize)(this.lciGroups)).BeginInit();
            ((ISupportInitialize)(this.lciButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panelButtons);
            this.layoutControl1.Controls.Add(this.panelGroups);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(936, 203, 632, 532);
            this.layoutControl1.Root = this.layoutControlGroupRoot;
            this.layoutControl1.Size = new Size(876, 545);
            this.layoutControl1.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.btnAdd);
            this.panelButtons.Location = new Point(2, 2);
            this.panelButtons.Name = "";
            this.panelButtons.Size = new Size(872, 26);
            this.panelButtons.TabIndex = 9;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(5, 1);
            this.btnAdd.Name = "";
            this.btnAdd.Size = new Size(128, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // panelGroups
            // 
            this.panelGroups.BorderStyle = BorderStyles.NoBorder;
            this.panelGroups.Controls.Add(this.lcGroups);
            this.panelGroups.Location = new Point(2, 32);
            this.panelGroups.Name = "";
            this.panelGroups.Size = new Size(872, 511);
            this.panelGroups.TabIndex = 6;
            // 
            // lcGroups
            // 
            this.lcGroups.Dock = DockStyle.Fill;
            this.lcGroups.Location = new Point(0, 0);
            this.lcGroups.Name = "";
            this.lcGroups.Root = this.lcgGroups;
            this.lcGroups.Size = new Size(872, 511);
            this.lcGroups.TabIndex = 0;
            // 
            // lcgGroups
            // 
            this.lcgGroups.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lcgGroups.GroupBordersVisible = false;
            this.lcgGroups.Name = "";
            this.lcgGroups.Padding = new Padding(0, 0, 0, 0);
            this.lcgGroups.Size = new Size(872, 511);
            this.lcgGroups.TextVisible = false;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.lcgViolations});
            this.layoutControlGroupRoot.Name = "";
            this.layoutControlGroupRoot.Padding = new Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new Size(876, 545);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // lcgViolations
            // 
            this.lcgViolations.AppearanceGroup.Font = new Font("", 8.25F, FontStyle.Bold);
            this.lcgViolations.AppearanceGroup.Options.UseFont = true;
            this.lcgViolations.ExpandButtonVisible = true;
            this.lcgViolations.ExpandOnDoubleClick = true;
            this.lcgViolations.GroupBordersVisible = false;
            this.lcgViolations.HeaderButtonsLocation = GroupElementLocation.AfterText;
            this.lcgViolations.Items.AddRange(new BaseLayoutItem[] {
            this.lciGroups,
            this.lciButtons});
            this.lcgViolations.Location = new Point(0, 0);
            this.lcgViolations.Name = "";
            this.lcgViolations.Padding = new Padding(3, 3, 3, 3);
            this.lcgViolations.Size = new Size(876, 545);
            this.lcgViolations.Text = "";
            // 
            // lciGroups
            // 
            this.lciGroups.Control = this.panelGroups;
            this.lciGroups.Location = new Point(0, 30);
            this.lciGroups.Name = "";
            this.lciGroups.Size = new Size(876, 515);
            this.lciGroups.TextSize = new Size(0, 0);
            this.lciGroups.TextVisible = false;
            // 
            // lciButtons
            // 
            this.lciButtons.Control = this.panelButtons;
            this.lciButtons.Location = new Point(0, 0);
            this.lciButtons.MaxSize = new Size(0, 30);
            this.lciButtons.MinSize = new Size(5, 30);
            this.lciButtons.Name = "";
            this.lciButtons.Size = new Size(876, 30);
            this.lciButtons.SizeConstraintsType = SizeConstraintsType.Custom;
            this.lciButtons.TextSize = new Size(0, 0);
            this.lciButtons.TextVisible = false;
            // 
            // GrpComOptTaskViolations
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "";
            this.SettingsGroupIndex = 2;
            this.Size = new Size(876, 545);
            this.Text = "";
            this.SetControlSettings += new ControlSettingsEventHandler(this.GrpComOptTaskViolations_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.GrpComOptTaskViolations_GetControlSettings);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.panelGroups)).EndInit();
            this.panelGroups.ResumeLayout(false);
            ((ISupportInitialize)(this.lcGroups)).EndInit();
            ((ISupportInitialize)(this.lcgGroups)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((ISupportInitialize)(this.lcgViolations)).EndInit();
            ((ISupportInitialize)(this.lciGroups)).EndInit();
            ((ISupportInitialize)(this.lciButtons)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
