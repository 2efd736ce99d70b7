/*
 * A WinForms control that edits a tree of task panels. Each child is an instance of childType, and
 * any child can be wrapped into a nested BasicTaskContainer one level deeper. All children sit in
 * mainPanelContainer alongside the propertiesPanel header. A child's left button turns it into a
 * nested group and its right button removes it. When the last child goes, the container raises
 * OnDeleteAllChilds so its parent removes it too. Every structural change ends in
 * UpdateLayoutSize, which resizes this control and then each ancestor, and
 * GetSettings/RestoreSettings turn the tree into nested TaskContainerSettings and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces.Extenders;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class BasicTaskContainer : BasicTaskUC
    {
        /// <summary>
        /// Set only through SetChildType, so it is always a BasicTaskUC subtype once set; it is
        /// passed on to every nested container.
        /// </summary>
        private Type childType;
        private List<TaskParameterItem> parametersList;
        private int _currColorCode;

        /// <summary>
        /// Holds the nesting depth and is used to index _ColorCodes, so its valid range is 0 to 7;
        /// a nested container gets its parent's value plus one.
        /// </summary>
        private int currColorCode
        {
            get
            {
                return _currColorCode;
            }

            set
            {
                // The current skin's control colour is blended with the depth colour by the
                // mixedColor extension using 90, so each level has a distinct tint.
                Color baseColor = DevExpress.Skins.CommonSkins.GetSkin(mainPanelContainer.LookAndFeel).Colors[DevExpress.Skins.CommonColors.Control];
                _currColorCode = value;
                mainPanelContainer.BackColor = baseColor.mixedColor(_ColorCodes[value], 90);
            }
        }

        /// <summary>
        /// Eight entries give the tint for depths 0 to 7; depth 0 is Transparent.
        /// </summary>
        private readonly Color[] _ColorCodes = new Color[] { Color.Transparent, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SteelBlue, Color.Blue, Color.Violet };

        /// <summary>
        /// Raised with this container's partGuid once its last child is removed; a parent
        /// subscribes so it can remove the emptied group.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;


        public BasicTaskContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bottom and right panels are hidden on a container; its children manage their own
        /// through UpdateLayoutSize.
        /// </summary>
        public BasicTaskContainer(Type UCtype, OperatorType _TypeOfOperator, IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList)
            : base(_baseShellProvider, _CurrGuid)
        {
            InitializeComponent();
            TypeOfOperator = _TypeOfOperator;
            SetBottomPanelVisibility(false);
            parametersList = _parametersList;
            SetRightPanelVisibility(false);
            SetChildType(UCtype);
        }


        private void addChildPanel()
        {
            addChildPanel(null, new TaskContainerSettings());
        }

        public void AddNewPanel(TaskContainerSettings settings)
        {
            addChildPanel(null, settings, false);
        }


        /// <summary>
        /// Either reuses an existing panel that is being moved into this container or creates a new
        /// childType instance. It wires the child's buttons to this container's handlers. With
        /// callFromOrderListEditor false, as when restoring, the panel keeps the order in which it
        /// was added.
        /// </summary>
        private void addChildPanel(BasicTaskUC _panelToClone, TaskContainerSettings settings = null, bool callFromOrderListEditor = true)
        {
            this.SuspendLayout();
            if (!typeof(BasicTaskUC).IsAssignableFrom(childType)) return;
            BasicTaskUC panelToClone = _panelToClone;
            // Child types need a constructor taking (shell provider, Guid, parameter list, parent
            // container) for Activator to succeed.
            if (panelToClone == null) panelToClone = Activator.CreateInstance(childType, baseShellProvider, CurrGuid, parametersList, this) as BasicTaskUC;
            baseShellProvider.TranslateForm(panelToClone);
            panelToClone.UCType = UCType;
            panelToClone.Dock = DockStyle.Top;
            panelToClone.TypeOfOperator = TypeOfOperator;
            // Copies the already tinted background, so currColorCode must be set before children
            // are added.
            panelToClone.SetColor(mainPanelContainer.BackColor);
            panelToClone.ParentUC = this;


            if (settings != null)
                panelToClone.RestoreSettings(settings);

            // At depth 7 the last colour is used, so nesting deeper is blocked by disabling the
            // button that creates a group.
            if (currColorCode > 6)
                panelToClone.leftButton.Enabled = false;

            panelToClone.leftButton.Click += new EventHandler(addChildPanel);

            mainPanelContainer.Controls.Add(panelToClone);

            panelToClone.rightButton.Click += new EventHandler(deleteNestedPanel);

            if (callFromOrderListEditor)
                panelToClone.BringToFront(); //clone to buttom of stack
            // After this, index 0 of the controls is the header, which UpdateLayoutSize depends
            // on.
            propertiesPanel.BringToFront(); // header to top        

            propertiesPanel.Focus();
            UpdateLayoutSize();
            this.ResumeLayout();
        }


        public void AddNewGroup(TaskContainerSettings settings)
        {
            addChildPanel(null, 0, settings);
        }

        public void AddNewGroup(BasicTaskUC panel, int index)
        {
            addChildPanel(panel, index, null);
        }


        /// <summary>
        /// Builds a nested container one level deeper. If panel is given, that panel is moved out
        /// of this container into the new one, and the group takes the panel's old index.
        /// </summary>
        private void addChildPanel(BasicTaskUC panel, int index, TaskContainerSettings settings)
        {
            this.SuspendLayout();

            BasicTaskContainer container = new BasicTaskContainer(childType, TypeOfOperator, baseShellProvider, CurrGuid, parametersList);
            container.UCType = UCType;
            container.Dock = DockStyle.Top;
            container.OnDeleteAllChilds += deleteNestedPanel;
            container.ParentUC = this;
            // Set before RestoreSettings so the new container's children see the correct depth and
            // colour.
            container.currColorCode = currColorCode + 1;

            baseShellProvider.TranslateForm(container);

            if (settings != null)
                container.RestoreSettings(settings);

            if (panel != null)
            {
                // The moved panel's handlers are unhooked here and rewired to the new container by
                // its addChildPanel, so clicks act on the container that holds it.
                panel.leftButton.Click -= addChildPanel;
                panel.rightButton.Click -= deleteNestedPanel;
                mainPanelContainer.Controls.Remove(panel);

                container.operatorLookUp.EditValue = panel.operatorLookUp.EditValue;
                container.addChildPanel(panel);
            }

            mainPanelContainer.Controls.Add(container);

            if (panel != null)
                mainPanelContainer.Controls.SetChildIndex(container, index);

            container.UpdateLayoutSize();
            this.ResumeLayout();
        }


        /// <summary>
        /// Finds the child whose partGuid matches the clicked button's Tag; if none matches, an
        /// empty group is created at index 0.
        /// </summary>
        private void addChildPanel(object sender, EventArgs e)
        {
            Guid guid = (Guid)(sender as SimpleButton).Tag;
            BasicTaskUC newPanel = null;
            int index = 0;
            foreach (Control h in mainPanelContainer.Controls)
            {
                if (h is BasicTaskUC)
                    if (guid == (h as BasicTaskUC).partGuid)
                    {
                        newPanel = (h as BasicTaskUC);
                        index = mainPanelContainer.Controls.IndexOf(h);
                        break;
                    }
            }
            AddNewGroup(newPanel, index);
        }


        /// <summary>
        /// Removes the matching child and counts the other children. If none remain, a parent's
        /// handler is told to remove this whole container, which can cascade upward through emptied
        /// ancestors.
        /// </summary>
        private void deleteNestedPanel(Guid childGuid)
        {
            int otherPanelsCount = 0;
            BasicTaskUC nestedPanel = null;
            foreach (Control currentControl in mainPanelContainer.Controls)
                if (currentControl is BasicTaskUC)
                {
                    if (childGuid == (currentControl as BasicTaskUC).partGuid)
                        nestedPanel = (currentControl as BasicTaskUC);
                    else
                        otherPanelsCount++;
                }

            if (nestedPanel != null)
                mainPanelContainer.Controls.Remove(nestedPanel);

            if (OnDeleteAllChilds != null)
                if (otherPanelsCount == 0)
                    OnDeleteAllChilds(partGuid);

            UpdateLayoutSize();
        }


        private void deleteNestedPanel(object sender, EventArgs e)
        {
            Guid guid = (Guid)(sender as SimpleButton).Tag;
            deleteNestedPanel(guid);
        }

        internal void UpdateLayoutSize()
        {
            // Every child shows its bottom panel except the one at index 1, the child next to the
            // header.
            foreach (Control currentControl in mainPanelContainer.Controls)
                if (currentControl as BasicTaskUC != null)
                    (currentControl as BasicTaskUC).SetBottomPanelVisibility(true);

            if (mainPanelContainer.Controls.Count > 1)
                (mainPanelContainer.Controls[1] as BasicTaskUC).SetBottomPanelVisibility(false);

            // Height is 5 plus every control in the container, including the header. For example,
            // a 28-pixel header and two 40-pixel children give 113.
            int height_buffer = 5;

            foreach (Control h in mainPanelContainer.Controls)
                height_buffer += h.Height;

            if (bottomPanel.Visible)
                height_buffer += bottomPanel.Height;

            this.Height = height_buffer;
            mainPanelContainer.Height = height_buffer;

            // Propagates upward so every ancestor container grows or shrinks to fit.
            if (ParentUC != null)
                (ParentUC as BasicTaskContainer).UpdateLayoutSize();
        }


        public void SetChildType(Type type)
        {
            // Any other type is ignored and the previous childType is kept.
            if (!(typeof(BasicTaskUC).IsAssignableFrom(type))) return;

            childType = type;
        }


        private void addNestedPanel(object sender, EventArgs e)
        {
            addChildPanel();
        }


        public override TaskContainerSettings GetSettings()
        {
            TaskContainerSettings thisSettings = new TaskContainerSettings()
            {
                Operator = (Operators)operatorLookUp.EditValue
            };

            // Child settings follow the order of the controls collection, so nested groups are
            // saved recursively.
            foreach (BasicTaskUC cc in mainPanelContainer.Controls.OfType<BasicTaskUC>())
                thisSettings.childList.Add(cc.GetSettings());

            return thisSettings;
        }


        /// <summary>
        /// A child entry with a null or empty childList becomes a leaf panel, and one with entries
        /// becomes a nested group. Null settings yield a single default child.
        /// </summary>
        public override void RestoreSettings(TaskContainerSettings settings)
        {
            this.SuspendLayout();

            if (settings != null)
            {
                operatorLookUp.EditValue = settings.Operator;

                foreach (TaskContainerSettings childSettings in settings.childList)
                {
                    if (childSettings.childList == null)
                    { AddNewPanel(childSettings); continue; }

                    if (childSettings.childList.Count > 0)
                        AddNewGroup(childSettings);
                    else
                        AddNewPanel(childSettings);
                }
            }
            else
                addChildPanel();

            UpdateLayoutSize();

            this.ResumeLayout();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertiesPanel = new DevExpress.XtraEditors.PanelControl();
            this.childAddButton = new DevExpress.XtraEditors.SimpleButton();
            this.mainPanelContainer = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesPanel)).BeginInit();
            this.propertiesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelContainer)).BeginInit();
            this.mainPanelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertiesPanel
            // 
            this.propertiesPanel.AutoSize = true;
            this.propertiesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.propertiesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.propertiesPanel.Controls.Add(this.childAddButton);
            this.propertiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertiesPanel.Location = new System.Drawing.Point(0, 0);
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.Size = new System.Drawing.Size(418, 28);
            this.propertiesPanel.TabIndex = 1;
            // 
            // childAddButton
            // 
            this.childAddButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.childAddButton.Appearance.Options.UseFont = true;
            this.childAddButton.Location = new System.Drawing.Point(5, 5);
            this.childAddButton.Name = "childAddButton";
            this.childAddButton.Size = new System.Drawing.Size(20, 20);
            this.childAddButton.TabIndex = 0;
            this.childAddButton.Text = "+";
            this.childAddButton.Click += new System.EventHandler(this.addNestedPanel);
            // 
            // mainPanelContainer
            // 
            this.mainPanelContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanelContainer.Controls.Add(this.propertiesPanel);
            this.mainPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanelContainer.Location = new System.Drawing.Point(0, 0);
            this.mainPanelContainer.Name = "mainPanelContainer";
            this.mainPanelContainer.Size = new System.Drawing.Size(418, 37);
            this.mainPanelContainer.TabIndex = 3;
            // 
            // BasicTaskContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanelContainer);
            this.Name = "BasicTaskContainer";
            this.Size = new System.Drawing.Size(472, 58);
            this.Controls.SetChildIndex(this.mainPanelContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesPanel)).EndInit();
            this.propertiesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelContainer)).EndInit();
            this.mainPanelContainer.ResumeLayout(false);
            this.mainPanelContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl propertiesPanel;
        private DevExpress.XtraEditors.SimpleButton childAddButton;
        /// <summary>
        /// Holds the header and all child panels; every lookup, size sum and settings pass
        /// enumerates its controls.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl mainPanelContainer;
    }
}
