/*
 * Hosts an editable tree of expression panels. Each BasicContainer stacks leaf BasicUC controls of
 * a configured child type, plus nested BasicContainer groups, inside panelControl2 together with a
 * small button panel. AddNewPanel creates leaves, AddNewGroup wraps a leaf into a new indented
 * sub-group, and DeleteAllChilds removes a child and asks the parent to drop a group once it has
 * no children left. After each change, SetBottomPanelVisibility recomputes the height and walks up
 * ParentUC so enclosing groups resize. GetSettings and RestoreSettings turn the tree into nested
 * BasicSettings and back, recursing through the groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;


namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class BasicContainer : BasicUC
    {
        /// <summary>
        /// Enclosing container, set by AddNewGroup; SetBottomPanelVisibility walks it to resize
        /// ancestors, and it stays null on the root.
        /// </summary>
        public BasicContainer ParentUC;
        #region Events

        /// <summary>
        /// Raised with this container's partGuid when its last child is removed; the parent
        /// subscribes its DeleteAllChilds so the emptied group is taken out.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;

        #endregion

        #region Polya

        /// <summary>
        /// Type of the leaf controls built by AddNewPanel; SetChildType only accepts types
        /// assignable to BasicUC.
        /// </summary>
        private Type childType;
        /// <summary>
        /// Nesting level: 0 on the root, and the parent's value plus one in each group made by
        /// AddNewGroup.
        /// </summary>
        private int deep;

        private int Deep
        {
            get { return deep; }
            set { deep = value; }
        }

        private IContainer components;

        private PanelControl panelControl1;
        private SimpleButton btnAddNewGroup;
        private PanelControl panelControl2;

        
        #endregion

        private readonly Color[] groupColors = new Color[]
                {
                        Color.Transparent,Color.Red, Color.Orange, Color.Yellow, Color.Green,
                        Color.SteelBlue, Color.Blue, Color.Violet
                };

        public BasicContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with its right and bottom panels hidden; a parent container later toggles the
        /// bottom panel through SetBottomPanelVisibility.
        /// </summary>
        public BasicContainer(Type UCtype, AutoGRAPHShell.Modules.DeviceDataHandler.OperatorType _TypeOfOperator, IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
           : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            SetRightPanelVisibility(false);
            SetBottomPanelVisibility(false);
            TypeOfOperator = _TypeOfOperator;
            
            SetChildType(UCtype);

        }

        /// <summary>
        /// Used by the "..." button: a fresh leaf restored from a default BasicSettings and brought
        /// to the front.
        /// </summary>
        private void AddNewPanel()
        {
            AddNewPanel(null, new BasicSettings());
        }

        /// <summary>
        /// Used by RestoreSettings, so the leaf is appended without reordering.
        /// </summary>
        public void AddNewPanel(BasicSettings settings)
        {
            AddNewPanel(null, settings, false);
            
        }


        private void AddNewPanel(BasicUC e, BasicSettings g = null, bool i = true)
        {
            // Layout is suspended so the many property changes and additions produce a single
            // layout pass at ResumeLayout.
            this.SuspendLayout();
            //Проверяем, является ли указанный объект Type экземпляром указанного Type объекта 
          if (!typeof(BasicUC).IsAssignableFrom(childType)) return;

            // Создание нового объекта
            BasicUC basicUC = e;
            if (basicUC == null)
            {
                    // Only built when no existing control is passed in; CreateInstance needs
                    // childType to have a public constructor taking these four values.
                    e = Activator.CreateInstance(childType, new object[]
                    {
                        baseShellProvider, CurrGuid, ParamsList, CurrentParam
                    }) as BasicUC;
            }
            baseShellProvider.TranslateForm(e);

            e.Dock = DockStyle.Top;
            e.UCType = UCType;
            e.TypeOfOperator = TypeOfOperator;

            // Восстановление пользовательских настроек
            if (g != null) 
                e.RestoreSettings(g);

            //  Если так, то запретить добавление новой группы
            if (this.Deep > 6)
                e.RemoveButton.Enabled = false;

            
            // A click on the child's RemoveButton wraps that child in a new sub-group, and a click
            // on its AddButton removes it; both handlers find the child through the button's Guid
            // Tag.
            e.RemoveButton.Click += btnAddNewGroup_Click;
            e.AddButton.Click += btnDeleteGroup_Click;

            e.OnChangeUnitsEvent += e_OnChangeUnitsEvent;
            panelControl2.Controls.Add(e);
            // BringToFront moves the child to index 0, and panelControl1 is then moved ahead of
            // it, so the new child sits at index 1; with i false the child stays appended, which
            // keeps the order saved by GetSettings.
            if (i) e.BringToFront();
            panelControl1.BringToFront();
            panelControl1.Focus();
            SetBottomPanelVisibility();
            this.ResumeLayout();
        }


        /// <summary>
        /// Passes a leaf's unit-change message on through this container's own event.
        /// </summary>
        void e_OnChangeUnitsEvent(string msg)
        {
            RaiseOnChangeUnits(msg);
        }

        public void AddNewGroup(BasicSettings settings)
        {
            AddNewGroup(null, 0, settings);
        }

        public void AddNewGroup(BasicUC panel, int index)
        {
            AddNewGroup(panel, index, null);
        }


        /// <summary>
        /// e is the control to wrap (null for an empty or settings-built group), g is the index it
        /// occupied, and i holds the settings to restore into the new group.
        /// </summary>
        private void AddNewGroup(BasicUC e, int g, BasicSettings i)
        {
            this.SuspendLayout();
            // Создание новой группы
            var newPanel = new BasicContainer(childType, TypeOfOperator, baseShellProvider, CurrGuid, ParamsList, CurrentParam);

            baseShellProvider.TranslateForm(newPanel);

            // Установка максимальных границ в 1измерении
            newPanel.Dock = DockStyle.Top;
            
            // подписка на событие удаления всех детей
            newPanel.OnDeleteAllChilds += new OnDeleteAllChildsDelegate(DeleteAllChilds);

            // установка деталей
            newPanel.ParentUC = this;
            // ParentUC is set before any children are added so that their height changes reach
            // this container.
            newPanel.UCType = UCType;

            // установка обязательного тип дочерних элкментов
            newPanel.SetChildType(childType);

            // Установка уровня вложенности
            newPanel.Deep = Deep + 1;

            // установка внутреннего отступа
            newPanel.panelControl2.Padding = new System.Windows.Forms.Padding(15, 3, 3, 3);

            // Восстановление пользовательских настроек
            if (i != null)
            {

                newPanel.RestoreSettings(i);
            }

            // Удаляем событие у старых
            if (e != null)
            {
                // Unhooking from this container's handlers comes first because AddNewPanel below
                // subscribes the new group's handlers; without it a click would run both.
                e.RemoveButton.Click -= btnAddNewGroup_Click;
                panelControl2.Controls.Remove(e);
                e.AddButton.Click -= btnDeleteGroup_Click;
                // The new group takes over the wrapped child's operator.
                newPanel.OperatorLookUp.EditValue = e.OperatorLookUp.EditValue;
                newPanel.AddNewPanel(e, null, true);
            }

            // Добавляем новый контрол
            panelControl2.Controls.Add(newPanel);

            // The group goes to the index the wrapped child had, so it replaces that child in
            // place; a group with nothing wrapped stays appended.
            if (e != null)
                panelControl2.Controls.SetChildIndex(newPanel, g);
            newPanel.SetBottomPanelVisibility();

            this.ResumeLayout();
        }

        void btnAddNewGroup_Click(object sender, EventArgs e)
        {
            // Tag must hold a boxed Guid equal to a child's partGuid; if none matches, pnl stays
            // null and an empty group is appended.
            Guid nGuid = (Guid) (sender as SimpleButton).Tag;
            BasicUC pnl = null;
            int index = 0;
            foreach (var cntrl in panelControl2.Controls)
                if (cntrl is BasicUC)
                    if (nGuid == (cntrl as BasicUC).partGuid)
                    {
                        pnl = (cntrl as BasicUC);
                        index = panelControl2.Controls.IndexOf((Control) cntrl);
                        break;
                    }
            AddNewGroup(pnl, index);
        }

        private void DeleteAllChilds(Guid guid)
        {
            int ChildsCount = 0;
            BasicUC panel = null;
            // The else pairs with the inner if, so it counts the other BasicUC children;
            // panelControl1 is never counted.
            foreach (Control cntrl in panelControl2.Controls)
            {
                if (cntrl is BasicUC)
                    if (guid == (cntrl as BasicUC).partGuid)
                    {
                        panel = (cntrl as BasicUC);
                        continue;
                    }
                else
                    {
                   ChildsCount++;     
                    continue;   
                }
            }

           // Removal waits until the loop ends so the collection is not changed while it is being
           // enumerated.
           if (panel != null) this.panelControl2.Controls.Remove(panel);
            
            // Example: in a group holding A and B, deleting A leaves a count of 1 and the group
            // stays; deleting B gives 0, and the parent removes the group, which can cascade
            // further up.
            if (OnDeleteAllChilds != null && ChildsCount == 0)
                OnDeleteAllChilds(partGuid);
            SetBottomPanelVisibility();
        }

        void btnDeleteGroup_Click(object sender, EventArgs e)
        {
            Guid nGuid = (Guid) (sender as SimpleButton).Tag;
            // A leaf's AddButton is wired here, so it removes that one child.
            DeleteAllChilds(nGuid);

        }

        private void SetBottomPanelVisibility()
        {
            // The height is 5 plus every control in panelControl2, including panelControl1, plus
            // BottomPanel when it is visible: a 28-high button panel and two 40-high children give
            // 113.
            var h = 5;
            foreach (var cntrl in panelControl2.Controls)
            {
                if ((cntrl as BasicUC) != null)
                    (cntrl as BasicUC).SetBottomPanelVisibility(true);
            }

            // Every child shows its bottom panel except the one at index 1, right after the button
            // panel.
            if (panelControl2.Controls.Count > 1)
               ((panelControl2.Controls[1] as BasicUC)).SetBottomPanelVisibility(false);
         

            foreach (Control cntrl in panelControl2.Controls)
            {
                h += cntrl.Height;
            }

            if (BottomPanel.Visible)
                h += BottomPanel.Height;

            Height = h;
            panelControl2.Height = h;

            // Recursing through ParentUC resizes each enclosing group up to the root.
            if (ParentUC != null)
                ParentUC.SetBottomPanelVisibility();
        }

        /// <summary>
        /// Types not assignable to BasicUC are ignored, leaving the previous childType in place.
        /// </summary>
        public void SetChildType(Type type)
        {
            if (typeof(BasicUC).IsAssignableFrom(type))
            {
                childType = type;
            }
        }

        

        void btnAddNewPanel_Click(object sender, EventArgs e)
        {
            AddNewPanel();
        }

        private void BasicContainer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Children are saved in panelControl2 collection order; nested groups contribute their own
        /// nested settings through this override.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            var settings = new BasicSettings()
            { // Сохранение пользовательских настроек
                Operator = (Operators)OperatorLookUp.EditValue
            };
            foreach (var cntrl in panelControl2.Controls.OfType<BasicUC>())
            {
                settings.childList.Add(cntrl.GetSettings());
            }
            return settings;
        }

        /// <summary>
        /// A null value yields one fresh default leaf; otherwise children with a non-empty
        /// childList become groups and the rest become leaves, so a group saved with no children
        /// comes back as a leaf.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            SuspendLayout();
            if (settings == null)
            {
                AddNewPanel();
            }

            else
            {

                OperatorLookUp.EditValue = settings.Operator;
                foreach (var childSettings in settings.childList)
                {

                    switch (0)
                    {
                        case 0:
                            if (childSettings.childList != null)
                            {
                                if (childSettings.childList.Count > 0)
                                {
                                    // This break leaves the switch, so the AddNewPanel call below
                                    // runs only for settings without nested children.
                                    AddNewGroup(childSettings);
                                    break;
                                }
                            }
                            AddNewPanel(childSettings);
                            break;
                    }
                }
            }
            SetBottomPanelVisibility();


            this.ResumeLayout();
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
        /// panelControl1, auto-sized and docked to the top, holds the "..." button that adds a
        /// blank leaf through btnAddNewPanel_Click; panelControl2 fills the control and hosts all
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAddNewGroup = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.AutoSize = true;
            this.panelControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnAddNewGroup);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(418, 28);
            this.panelControl1.TabIndex = 1;
            // 
            // btnAddNewGroup
            // 
            this.btnAddNewGroup.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddNewGroup.Appearance.Options.UseFont = true;
            this.btnAddNewGroup.Location = new System.Drawing.Point(5, 5);
            this.btnAddNewGroup.Name = "btnAddNewGroup";
            this.btnAddNewGroup.Size = new System.Drawing.Size(20, 20);
            this.btnAddNewGroup.TabIndex = 0;
            this.btnAddNewGroup.Text = "...";
            this.btnAddNewGroup.Click += new System.EventHandler(this.btnAddNewPanel_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(418, 31);
            this.panelControl2.TabIndex = 3;
            // 
            // BasicContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Name = "BasicContainer";
            this.Size = new System.Drawing.Size(472, 58);
            this.Load += new System.EventHandler(this.BasicContainer_Load);
            this.Controls.SetChildIndex(panelControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
