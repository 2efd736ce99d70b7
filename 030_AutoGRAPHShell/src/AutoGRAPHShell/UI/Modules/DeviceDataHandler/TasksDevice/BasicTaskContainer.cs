/*
 * Hosts a vertical stack of task panels and nested groups of task panels inside pnlMain, each
 * docked to the top, with panel3 and its button kept beneath them. Leaf panels are built by
 * reflection from childtype and wired to this container's add and delete handlers. Groups are
 * further containers one level deeper, tinted by level, and each tells its parent through
 * OnDeleteAllChilds when it becomes empty so the parent removes it. After each structural change
 * OperatorVisibleCheck resizes the container and then each ancestor through ParentUC. GetSettings
 * and RestoreSettings save and rebuild the whole tree recursively.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class BasicTaskContainer : BasicTaskUC
    {
        #region Fields
        /// <summary>
        /// Backing delegate for OnDeleteAllChilds; invoked with this container's partGuid once its
        /// last task child is removed.
        /// </summary>
        private OnDeleteAllChildsDelegate mOnDeleteAllChilds;

        /// <summary>
        /// Type instantiated for every new leaf panel; SetChildType only accepts types derived from
        /// BasicTaskUC.
        /// </summary>
        private Type childtype;

        /// <summary>
        /// Passed unchanged to each leaf panel's constructor and to nested groups.
        /// </summary>
        private List<TaskParameterItem> parameters;

        private int _level;

        private IContainer components = null;

        private PanelControl panel3;

        private SimpleButton btnDelete;

        private PanelControl pnlMain;

        #endregion Fields

        /// <summary>
        /// Tint per nesting level; level indexes this array, so it must stay between 0 and 7.
        /// </summary>
        private readonly Color[] colors = { Color.Transparent, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SteelBlue, Color.Blue, Color.Violet };

        public event OnDeleteAllChildsDelegate OnDeleteAllChilds
        {
            add { mOnDeleteAllChilds += value; }
            remove { mOnDeleteAllChilds -= value; }
        }

        /// <summary>
        /// Setting it recolors pnlMain by mixing the skin's Control color with colors[value] at 90.
        /// The root container never assigns it and keeps its default background; a group added to
        /// the root gets level 1 and a red tint.
        /// </summary>
        private int level
        {
            get { return _level; }
            set
            {
                var mainLookAndFeelSkin = CommonSkins.GetSkin(pnlMain.LookAndFeel);
                Color control = mainLookAndFeelSkin.Colors[CommonColors.Control];

                _level = value;
                pnlMain.BackColor = ColorExtenders.mixedColor(control, colors[value], 90);
            }
        }

        #region Constructors

        public BasicTaskContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameter list given here is shared with every child created later.
        /// </summary>
        public BasicTaskContainer(Type UCtype, OperatorType _TypeOfOperator, IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList)
            : base(_baseShellProvider, _CurrGuid)
        {
            InitializeComponent();
            SetChildType(UCtype);
            SetRightPanelVisibility(false);
            TypeOfOperator = _TypeOfOperator;
            SetBottomPanelVisibility(false);
            parameters = _parametersList;
        }

        #endregion Constructors

        #region Methods

        private void AddNewUC()
        {
            AddNewUC(null, new TaskContainerSettings());
        }

        public void AddNewPanel(TaskContainerSettings settings)
        {
            AddNewUC(null, settings, false);
        }

        /// <summary>
        /// Creates a panel of childtype when UC is null, so childtype needs a constructor taking
        /// the shell provider, a Guid, the parameter list and this container; otherwise the given
        /// panel is adopted. Its second button then deletes it from this container.
        /// </summary>
        private void AddNewUC(BasicTaskUC UC, TaskContainerSettings settings = null,  bool isNew = true)
        {
            SuspendLayout();

            bool flag = typeof(BasicTaskUC).IsAssignableFrom(childtype);
            if (!flag)
                return;

            if (UC == null)
                UC = Activator.CreateInstance(childtype, baseShellProvider, CurrGuid, parameters, this) as BasicTaskUC;

            baseShellProvider.TranslateForm(UC);
            UC.UCType = UCType;
            UC.ParentUC = this;
            UC.TypeOfOperator = TypeOfOperator;
            UC.SetColor(this.pnlMain.BackColor);
            UC.Dock = DockStyle.Top;

            if (settings != null)
                UC.RestoreSettings(settings);

            if (this.level > 6)
                UC.firstButton.Enabled = false;

            UC.secondButton.Click += HandleOnDeleteBtnClick;
            UC.firstButton.Click += HandleOnAddBtnClick;

            pnlMain.Controls.Add(UC);

            // Docking lays out controls in reverse z-order, so BringToFront puts a new panel
            // lowest among its siblings. Restored panels skip it because GetSettings saves them
            // front to back, and adding each at the back rebuilds the same on-screen order.
            if (isNew)
                UC.BringToFront();

            // Keeps panel3 at index 0 so the button stays under all panels and the newest panel
            // sits at index 1.
            panel3.BringToFront();

            panel3.Focus();

            OperatorVisibleCheck();

            ResumeLayout();
        }

        public void AddNewGroup(TaskContainerSettings settings)
        {
            AddNewGroup(null, 0, settings);
        }

        public void AddNewGroup(BasicTaskUC panel, int index)
        {
            AddNewGroup(panel, index, null);
        }
        /// <summary>
        /// Creates a nested container one level deeper, indented 15 pixels on the left. With a
        /// panel given, the panel is unhooked from this container, moved into the group (where
        /// AddNewUC rewires it), and the group takes the panel's old index and operator value so it
        /// replaces it on screen.
        /// </summary>
        private void AddNewGroup(BasicTaskUC panel, int index, TaskContainerSettings settings)
        {
            BasicTaskContainer UC;
            SuspendLayout();
            UC = new BasicTaskContainer(childtype, TypeOfOperator, baseShellProvider, CurrGuid, parameters);
            UC.pnlMain.Padding = new Padding(15, 3, 3, 3);
            UC.SetChildType(childtype);
            UC.UCType = UCType;
            UC.Dock = DockStyle.Top;
            baseShellProvider.TranslateForm(UC);
            // When the group loses its last child it reports its partGuid here, and
            // DeleteTaskPanel removes the group from this container.
            UC.OnDeleteAllChilds += DeleteTaskPanel;
            UC.ParentUC = this;
            UC.level = level + 1;

            if (settings != null)
                UC.RestoreSettings(settings);

            if (panel != null)
            {
                panel.secondButton.Click -= HandleOnDeleteBtnClick;
                UC.operatorLookUp.EditValue = panel.operatorLookUp.EditValue;
                panel.firstButton.Click -= HandleOnAddBtnClick;
                pnlMain.Controls.Remove(panel);

                UC.AddNewUC(panel, null, true);
            }

            pnlMain.Controls.Add(UC);

            if (panel != null)
                pnlMain.Controls.SetChildIndex(UC, index);

            UC.OperatorVisibleCheck();
            
            ResumeLayout();
        }

        /// <summary>
        /// Removes the child whose partGuid matches; nested groups count as children since
        /// BasicTaskContainer derives from BasicTaskUC. If no other child remains and someone
        /// subscribed, the parent is asked to remove this container too, so deleting the only panel
        /// of a group removes the group as well.
        /// </summary>
        private void DeleteTaskPanel(Guid guid)
        {
            int othersCount = 0;
            BasicTaskUC obj = null;
            foreach (Control control in pnlMain.Controls)
            {
                if (control is BasicTaskUC)
                {
                    if (guid == (control as BasicTaskUC).partGuid)
                        obj = (control) as BasicTaskUC;
                    else
                        othersCount++;
                }
            }
            if (obj != null)
                pnlMain.Controls.Remove(obj);

            if (mOnDeleteAllChilds != null && othersCount == 0)
                mOnDeleteAllChilds(partGuid);
            OperatorVisibleCheck();
        }

        private void HandleOnDeleteBtnClick(object sender, EventArgs e)
        {
            // The Tag must hold a boxed Guid; any other value makes this unboxing cast throw.
            Guid tag = (Guid)(sender as SimpleButton).Tag;

            DeleteTaskPanel(tag);
        }

        /// <summary>
        /// Shows every child's bottom panel except the one at index 1, the panel just above panel3.
        /// Height is 5 plus every control in pnlMain plus the own bottom panel when visible; e.g.
        /// panel3 at 28 and two children of 40 give 113. Then repeats on ParentUC so outer groups
        /// resize.
        /// </summary>
        internal void OperatorVisibleCheck()
        {
            foreach (Control control in pnlMain.Controls)
            {
                var obj = control as BasicTaskUC;
                if (obj != null)
                    (control as BasicTaskUC).SetBottomPanelVisibility(true);
            }
            if (pnlMain.Controls.Count > 1)
                (pnlMain.Controls[1] as BasicTaskUC).SetBottomPanelVisibility(false);
            int height = 5;
            foreach (Control control in pnlMain.Controls)
                height += control.Height;
            if (this.bottomPanel.Visible)
                height += this.bottomPanel.Height;
            this.Height = height;
            this.pnlMain.Height = height;
            if (ParentUC != null)
                ParentUC.OperatorVisibleCheck();
        }

        /// <summary>
        /// Types not derived from BasicTaskUC are ignored and the previous childtype stays.
        /// </summary>
        public void SetChildType(Type type)
        {
            bool flag = typeof(BasicTaskUC).IsAssignableFrom(type);
            if (!flag)
                return;
            childtype = type;
        }

        private void HandleOnPanelClick(object sender, EventArgs e)
        {
            AddNewUC();
        }

        /// <summary>
        /// The lookup value is unboxed into Operators, so operatorLookUp must hold one. Children
        /// are saved in pnlMain order, and nested containers recurse through this same override.
        /// </summary>
        public override TaskContainerSettings GetSettings()
        {
            TaskContainerSettings settings = new TaskContainerSettings
            {
                Operator = (Operators)operatorLookUp.EditValue
            };

            var panels = pnlMain.Controls.OfType<BasicTaskUC>();

            foreach (BasicTaskUC panel in panels)
            {
                settings.childList.Add(panel.GetSettings());
            }

            return settings;
        }

        /// <summary>
        /// A child entry with a non-empty childList becomes a nested group, anything else a leaf
        /// panel; null settings yield one empty panel instead.
        /// </summary>
        public override void RestoreSettings(TaskContainerSettings settings)
        {
            SuspendLayout();

            if (settings != null)
            {
                operatorLookUp.EditValue = settings.Operator;
                foreach (TaskContainerSettings childSettings in settings.childList)
                {
                    if (childSettings.childList != null && childSettings.childList.Count > 0)
                        AddNewGroup(childSettings);
                    else
                        AddNewPanel(childSettings);
                }
            }
            else
                AddNewUC();

            OperatorVisibleCheck();

            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// btnDelete, inside panel3, adds a new leaf panel through HandleOnPanelClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();

            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.btnDelete);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(418, 28);
            this.panel3.TabIndex = 1;
            this.panel3.AutoSize = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.Location = new System.Drawing.Point(5, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(20, 20);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "-";
            this.btnDelete.Click += new System.EventHandler(this.HandleOnPanelClick);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(418, 37);
            this.pnlMain.TabIndex = 3;
            // 
            // AddTaskPanel
            // 
            this.Name = "AddTaskPanel";
            this.Size = new System.Drawing.Size(472, 58);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
