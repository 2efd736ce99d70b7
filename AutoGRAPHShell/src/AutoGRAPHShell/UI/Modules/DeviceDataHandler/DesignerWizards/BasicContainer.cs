/*
 * Builds an editable tree of designer panels. A container stacks child controls of a chosen
 * BasicUC subtype, can wrap any child into a nested container one level deeper, and removes
 * children by their Guid. Each child's first button moves it into a new nested group, and its
 * second button deletes it. A nested container that loses its last child raises OnDeleteAllChilds
 * so that its parent removes it. After each change, ReAlignSize recomputes heights and follows
 * ParentUC links so every ancestor resizes. GetSettings and RestoreSettings save and rebuild the
 * tree recursively as BasicSettings, each holding an operator and a child list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Size = System.Drawing.Size;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class BasicContainer : BasicUC
    {
        /// <summary>
        /// Set by the enclosing container in AddGroup, and ReAlignSize follows it upward; it stays
        /// null for the top-level container.
        /// </summary>
        public BasicContainer ParentUC;

        /// <summary>
        /// Raised with this container's partGuid when DeleteChild leaves no BasicUC children; the
        /// enclosing container subscribes its DeleteChild(Guid) here to drop the emptied group.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;

        /// <summary>
        /// Stays null unless SetChildType receives a BasicUC subtype; while null, AddDefaultPanel
        /// creates nothing.
        /// </summary>
        private Type childType;

        /// <summary>
        /// Nesting level: the top container has 0, and each AddGroup gives its new container one
        /// more; from depth 7 on, new children get their group button disabled.
        /// </summary>
        private int BoundleDepth { get; set; }

        private readonly Color[] depthColors = new Color[]
        {
            Color.Transparent, Color.Red, Color.Orange, Color.Yellow,
            Color.Green, Color.SteelBlue, Color.Blue, Color.Violet
        };

        private System.ComponentModel.IContainer components = null;
        private PanelControl PanelControl_PlusButtonTop;
        private SimpleButton button_Plus;
        private PanelControl PanelControl_Children;

    public BasicContainer()
        {
            InitializeComponent();
        }

    public BasicContainer(Type UCtype, OperatorType _TypeOfOperator, IAutoGRAPHShell _baseShellProvider,
                              Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            TypeOfOperator = _TypeOfOperator;

            // A container shows neither base panel itself; ReAlignSize later toggles bottom panels
            // only on its children.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);

            SetChildType(UCtype);
        }

        /// <summary>
    /// Создание и отображение UserControl дочерного типа без каких-либо настроек
    /// </summary>
    private void AddDefaultPanel()
        {
            AddDefaultPanel(null, new BasicSettings());
        }

        /// <summary>
        /// Создание и отображение UserControl дочерного типа
        /// </summary>
        /// <param name="settings">Параметры инициализации</param>
        public void AddNewPanel(BasicSettings settings)
        {
            AddDefaultPanel(null, settings, false);
        }

        /// <summary>
        /// Создание и отображение UserControl дочерного типа
        /// </summary>
        /// <param name="settings">Параметры инициализации</param>
        /// <param name="show">Вывести панель на передний план</param>
        void AddDefaultPanel(BasicUC panel, BasicSettings settings = null, bool show = true)
        {
            SuspendLayout();

            if (!typeof(BasicUC).IsAssignableFrom(childType))
                return;

            if (panel == null)
                panel = Activator.CreateInstance(childType, baseShellProvider, CurrGuid, designerParams, currentParamExpression) as BasicUC;

            baseShellProvider.TranslateForm(panel);

            panel.UCType = UCType;
            panel.Dock = DockStyle.Top;
            panel.TypeOfOperator = TypeOfOperator;

            if (settings != null)
                panel.RestoreSettings(settings);


            // Past depth 6, the first button, which wraps a child into a deeper group, is disabled
            // to cap nesting.
            if (BoundleDepth > 6)
                panel.firstButton.Enabled = false;

            // Both handlers cast the clicked button's Tag to Guid and look it up against partGuid,
            // so each child's buttons must carry its partGuid in Tag.
            panel.firstButton.Click += OnPlusButtonClick;
            panel.secondButton.Click += DeleteChild;

            panel.OnChangeUnitsEvent += OnChangeUnistsEventDelegator;
            PanelControl_Children.Controls.Add(panel);

            // Controls.Add appends at the highest index; BringToFront moves the panel to index 0,
            // and the next line pushes it to index 1, just above the plus row. With show false, as
            // during RestoreSettings, the panel keeps its appended index, so list order survives.
            if (show)
                panel.BringToFront();

            // Top docking lays controls out from the highest index down, so the plus row at index
            // 0 ends up below every child.
            PanelControl_PlusButtonTop.BringToFront();

            PanelControl_PlusButtonTop.Focus();
            ReAlignSize();
            this.ResumeLayout();
        }

        /// <summary>
        /// Событие на измнение единиц измерений, пробрасывается по иерархии
        /// </summary>
        /// <param name="obj"></param>
        void OnChangeUnistsEventDelegator(string obj)
        {
            // Re-raises a child's unit change through this control's own notification.
            NotifyChangeUnits(obj);
        }

        /// <summary>
        /// Создание и отображение нового вложенного UserControl
        /// </summary>
        /// <param name="settings">Параметры инициализации</param>
        public void AddNewGroup(BasicSettings settings)
        {
            AddGroup(null, 0, settings);
        }

        /// <summary>
        /// Создание и отображение нового вложенного UserControl
        /// </summary>
        /// <param name="panel">Оперируемый UserControl</param>
        /// <param name="index">Индекс, на который вставляется новый UserControl</param>
        public void AddNewGroup(BasicUC panel, int index)
        {
            AddGroup(panel, index, null);
        }

        /// <summary>
        /// Создание и отображение нового оперирующего вложенного UserControl
        /// </summary>
        /// <param name="panel">При наличии, переносится в новый UserControl</param>
        /// <param name="index">Индекс, на который вставляется новый UserControl</param>
        /// <param name="settings">Параметры инициализации</param>
        void AddGroup(BasicUC panel, int index, BasicSettings settings)
        {
            SuspendLayout();

            BasicContainer container =
                new BasicContainer(childType, TypeOfOperator, baseShellProvider, CurrGuid, designerParams, currentParamExpression);
            container.UCType = UCType;
            // A left padding of 15 indents the nested group's children under this level.
            container.PanelControl_Children.Padding = new Padding(15, 3, 3, 3);
            container.Dock = DockStyle.Top;
            // When the nested container empties, it raises this with its own partGuid, and
            // DeleteChild(Guid) here removes it.
            container.OnDeleteAllChilds += DeleteChild;
            container.ParentUC = this;

            baseShellProvider.TranslateForm(container);

            container.SetChildType(childType);

            container.BoundleDepth = BoundleDepth + 1;

            if (settings != null)
                container.RestoreSettings(settings);

            if (panel != null)
            {
                // The panel is rewired to the new container: its handlers here are dropped, and
                // AddDefaultPanel(panel) hooks them to the container, so later clicks act on the
                // group that now holds it.
                panel.firstButton.Click -= OnPlusButtonClick;
                panel.secondButton.Click -= DeleteChild;
                PanelControl_Children.Controls.Remove(panel);

                // The group takes over the moved panel's operator selection.
                container.lookUpEditor.EditValue = panel.lookUpEditor.EditValue;
                container.AddDefaultPanel(panel);

            }

            PanelControl_Children.Controls.Add(container);

            // Only a moved panel's group is put back at the panel's old index, taking its place;
            // groups from RestoreSettings stay appended in list order.
            if (panel != null)
                PanelControl_Children.Controls.SetChildIndex(container, index);

            container.ReAlignSize();

            ResumeLayout();
        }
        /// <summary>
		/// Удаление конкретного UserControl
        /// </summary>
        void DeleteChild(object sender, EventArgs e)
        {
            Guid guidVal = (Guid)(sender as SimpleButton).Tag;
            DeleteChild(guidVal);
        }

        /// <summary>
        /// Удаление конкретного UserControl
        /// </summary>
        /// <param name="guidVal"></param>
        void DeleteChild(Guid guidVal)
        {
            // Counts BasicUC children other than the removed one, nested containers included; the
            // plus row is not a BasicUC and is not counted.
            int childCount = 0;

            BasicUC panel = null;
            foreach (Control control in PanelControl_Children.Controls)
            {
                if (control is BasicUC)
                {
                    if (guidVal == (control as BasicUC).partGuid)
                        panel = control as BasicUC;
                    else
                        childCount++;
                }
            }

            // A Guid with no match leaves the controls unchanged, but the empty check below still
            // runs; the top-level container has no subscriber, so it can stay empty.
            if (panel != null)
            {
                PanelControl_Children.Controls.Remove(panel);
            }

            // Если дочерних элементов не осталось, попросим родителя нас удалить
            if (OnDeleteAllChilds != null && childCount == 0)
                OnDeleteAllChilds(partGuid);

            ReAlignSize();
        }

        /// <summary>
        /// Расчет размера панели
        /// </summary>
        void ReAlignSize()
        {
            // Every child first shows its bottom panel; then the child at index 1, which sits just
            // above the plus row and is last on screen, hides it.
            foreach (Control control in PanelControl_Children.Controls)
            {
                if (control is BasicUC)
                    (control as BasicUC).SetBottomPanelVisibility(true);
            }

            if (PanelControl_Children.Controls.Count > 1)
                (PanelControl_Children.Controls[1] as BasicUC).SetBottomPanelVisibility(false);

            // Height is 5 plus every control in the children panel, plus row included, plus this
            // control's bottom panel when shown; for example, a 28-pixel plus row and two 40-pixel
            // children give 5 + 28 + 80 = 113.
            int heightControl = 5;
            foreach (Control control in PanelControl_Children.Controls)
            {
                heightControl += control.Height;
            }
            if (bottomPanel.Visible)
                heightControl += bottomPanel.Height;

            this.Height = heightControl;
            PanelControl_Children.Height = heightControl;

            // Each ancestor recomputes from its children, whose heights were just set, so a change
            // deep in the tree resizes the whole chain up to the top.
            if (ParentUC != null)
                ParentUC.ReAlignSize();
        }

        /// <summary>
        /// Устанавливает дочерний Type элемент 
        /// </summary>
        /// <param name="type">Type дочерного элемента</param>
        public void SetChildType(Type type)
        {
            // Any other type, including null, is ignored, and the previous child type stays.
            if (typeof(BasicUC).IsAssignableFrom(type))
                childType = type;
        }

        #region Методы интерфейса IBasicUC

        /// <summary>
        /// Получение настроек элемента
        /// </summary>
        public override BasicSettings GetSettings()
        {
            BasicSettings settings = new BasicSettings();

            settings.Operator = (Operators)lookUpEditor.EditValue;

            // Children are read in Controls index order, and each writes its own settings, so
            // nested containers produce nested child lists that RestoreSettings appends back in
            // the same order.
            foreach (var control in PanelControl_Children.Controls.OfType<BasicUC>())
                settings.childList.Add(control.GetSettings());

            return settings;
        }

        /// <summary>
        /// Отображение настроек элемента
        /// </summary>
        /// <param name="settings">Параметры инициализации</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            SuspendLayout();

            // Null settings give a single default child.
            if (settings != null)
            {
                lookUpEditor.EditValue = settings.Operator;
                foreach (BasicSettings child in settings.childList)
                {
                    // A child with a non-empty list becomes a nested group, and anything else
                    // becomes a leaf panel, so a group saved with no children comes back as a
                    // leaf.
                    if (child.childList != null && child.childList.Count > 0)
                        AddNewGroup(child);
                    else
                        AddNewPanel(child);
                }
            }
            else
                AddDefaultPanel();

            ReAlignSize();

            ResumeLayout();
        }

        #endregion Методы интерфейса IBasicUC

        #region Обработка событий

        /// <summary>
        /// The top plus button appends a default leaf at the end of this level, just above the plus
        /// row.
        /// </summary>
        void button_Plus_Click(object sender, EventArgs e)
        {
            AddDefaultPanel();
        }

        /// <summary>
        /// Перенос выбранного UserControl в новую вложенную группу
        /// </summary>
        void OnPlusButtonClick(object sender, EventArgs e)
        {
            Guid guidVal = (Guid)(sender as SimpleButton).Tag;

            int childIndex = 0;

            BasicUC panel = null;
            // If no child matches, panel stays null and the index stays 0, so AddNewGroup appends
            // an empty group instead of moving anything.
            foreach (Control control in PanelControl_Children.Controls)
            {
                if (control is BasicUC)
                    if (guidVal == (control as BasicUC).partGuid)
                    {
                        panel = control as BasicUC;
                        // IndexOf counts the plus row too, so the index fits SetChildIndex in
                        // AddGroup directly.
                        childIndex = PanelControl_Children.Controls.IndexOf(control);
                        break;
                    }
            }

            AddNewGroup(panel, childIndex);
        }

        void BasicContainer_Load(object sender, EventArgs e)
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The plus row sits inside the children panel, so it is summed and reordered along with
        /// the children; the children panel fills this control and is set to index 0, so it takes
        /// the space left by any other docked controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelControl_PlusButtonTop = new PanelControl();
            this.button_Plus = new SimpleButton();
            this.PanelControl_Children = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl_PlusButtonTop)).BeginInit();
            this.PanelControl_PlusButtonTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl_Children)).BeginInit();
            this.PanelControl_Children.SuspendLayout();
            this.SuspendLayout();

            this.PanelControl_PlusButtonTop.AutoSize = true;
            this.PanelControl_PlusButtonTop.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.PanelControl_PlusButtonTop.BorderStyle = BorderStyles.NoBorder;
            this.PanelControl_PlusButtonTop.Controls.Add(this.button_Plus);
            this.PanelControl_PlusButtonTop.Dock = DockStyle.Top;
            this.PanelControl_PlusButtonTop.Location = new Point(0, 0);
            this.PanelControl_PlusButtonTop.Name = "";
            this.PanelControl_PlusButtonTop.Size = new Size(418, 28);
            this.PanelControl_PlusButtonTop.TabIndex = 1;

            this.button_Plus.Appearance.Font = new Font("", 8.25F, FontStyle.Bold);
            this.button_Plus.Appearance.Options.UseFont = true;
            this.button_Plus.Location = new Point(5, 5);
            this.button_Plus.Name = "";
            this.button_Plus.Size = new Size(20, 20);
            this.button_Plus.TabIndex = 0;
            this.button_Plus.Text = "";
            this.button_Plus.Click += new EventHandler(this.button_Plus_Click);

            this.PanelControl_Children.BorderStyle = BorderStyles.NoBorder;
            this.PanelControl_Children.Controls.Add(this.PanelControl_PlusButtonTop);
            this.PanelControl_Children.Dock = DockStyle.Fill;
            this.PanelControl_Children.Location = new Point(0, 0);
            this.PanelControl_Children.Name = "";
            this.PanelControl_Children.Size = new Size(418, 31);
            this.PanelControl_Children.TabIndex = 3;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.PanelControl_Children);
            this.Name = "";
            this.Size = new Size(472, 58);
            this.Load += new EventHandler(this.BasicContainer_Load);
            this.Controls.SetChildIndex(this.PanelControl_Children, 0);

            ((System.ComponentModel.ISupportInitialize)(this.PanelControl_PlusButtonTop)).EndInit();
            this.PanelControl_PlusButtonTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl_Children)).EndInit();
            this.PanelControl_Children.ResumeLayout(false);
            this.PanelControl_Children.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
