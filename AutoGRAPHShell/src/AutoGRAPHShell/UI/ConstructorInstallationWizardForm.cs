/*
 * A single-question dialog: it shows a question picked by CurrentStep, a checklist of options and
 * a "show again" checkbox. The constructor copies AppState.ConstructorOptions into
 * ConstructorSettings. Load writes the question text and the checkbox state from those settings.
 * Each check change enables OK only while at least one option is checked. On closing, the checkbox
 * value is written back to ShowWizardAfterAdd only when the dialog ends with OK. Set CurrentStep
 * before the form loads, because Load reads it once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    ///     Окно создания методики.
    /// </summary>
    public class ConstructorInstallationWizardForm : XtraForm
    {
        /// <summary>
        ///     Шаг мастера, определяющий текст вопроса.
        /// </summary>
        internal enum WizardStep : int
        {
            /// <summary>
            /// Each step's numeric value is used directly as an index into arr_QuestionLabelText,
            /// so a new step needs a string at the same position.
            /// </summary>
            FirstQuestion = 0,
            SecondQuestion = 1
        }

        /// <summary>
        ///     Сообщения.
        /// </summary>
        [Translatable]
        public string[] arr_QuestionLabelText =
        {
            "Methodology type:", // Методика на:
            "Do calibration - submenu:" // Калибровку выполнять - подменю:
        };

        /// <summary>
        ///     Текущий шаг мастера.
        /// </summary>
        internal WizardStep CurrentStep;

        /// <summary>
        ///     Настройки конструктора.
        /// </summary>
        private ConstructorSettings _constructorSettings;

        /// <summary>.
        ///     Настройки конструктора.
        /// </summary>
        public ConstructorSettings ConstructorSettings
        {
            get => _constructorSettings;
            set => _constructorSettings = value;
        }

        /// <summary>
        ///     Контейнер для элементов формы.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Кнопка отказа от создания.
        /// </summary>
        private SimpleButton ignoreBtn;

        /// <summary>
        ///     Кнопка подтверждения создания.
        /// </summary>
        private SimpleButton okBtn;

        /// <summary>
        ///     Показывать мастер снова.
        /// </summary>
        private CheckEdit showAgainChBox;

        /// <summary>
        ///     Текст вопроса.
        /// </summary>
        private LabelControl questionTextLabel;

        /// <summary>
        ///     Задачи для выполнения.
        /// </summary>
        internal CheckedListBoxControl OptionsList;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before Load reads them.
        /// </summary>
        public ConstructorInstallationWizardForm()
        {
            InitializeComponent();
            // Load dereferences ConstructorSettings, so a null here would make Load throw.
            ConstructorSettings = AppState.ConstructorOptions;
        }

        /// <summary>
        ///     Загрузка формы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructorInstallationWizard_Load(object sender, EventArgs e)
        {
            // For example, SecondQuestion (1) selects "Do calibration - submenu:". A step value
            // outside the array bounds throws IndexOutOfRangeException.
            questionTextLabel.Text = arr_QuestionLabelText[(int) CurrentStep];
            // The checkbox starts from the stored setting, which replaces the designer default of
            // true.
            showAgainChBox.Checked = ConstructorSettings.ShowWizardAfterAdd;
        }

        /// <summary>
        ///     Закрытие формы.
        /// </summary>
        private void ConstructorInstallationWizard_FormClosing()
        {
            // Cancel, Escape (through CancelButton) or the window's close box all leave the
            // setting unchanged.
            if (DialogResult == DialogResult.OK)
            {
                ConstructorSettings.ShowWizardAfterAdd = showAgainChBox.Checked;
            }
        }

        /// <summary>
        ///     Закрытие окна при нажатии кнопки.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructorInstallationWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The parameterless overload holds the save logic, so it can be called without event
            // arguments.
            ConstructorInstallationWizard_FormClosing();
        }

        /// <summary>
        ///     Если есть запускаемые задания, то кнопка ОК становиться доступной.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // This is recomputed from the list's checked count on every change, so unchecking the
            // last option disables OK.
            okBtn.Enabled = OptionsList.CheckedItemsCount > 0;
        }

        /// <summary>
        ///     Освобождает неуправляемые и управляемые ресурсы, если это требуется.
        /// </summary>
        /// <param name="disposing"><c>true</c>, если управляемые ресурсы требуется освободить; иначе <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base class is disposed whether or not managed resources were released above.
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ignoreBtn = new DevExpress.XtraEditors.SimpleButton();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.showAgainChBox = new DevExpress.XtraEditors.CheckEdit();
            this.OptionsList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.questionTextLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.showAgainChBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsList)).BeginInit();
            this.SuspendLayout();
            // 
            // ignoreBtn
            // 
            this.ignoreBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ignoreBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ignoreBtn.Location = new System.Drawing.Point(305, 170);
            this.ignoreBtn.Margin = new System.Windows.Forms.Padding(0);
            this.ignoreBtn.Name = "ignoreBtn";
            this.ignoreBtn.Size = new System.Drawing.Size(80, 23);
            this.ignoreBtn.TabIndex = 4;
            this.ignoreBtn.Text = "&Cancel";
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(221, 170);
            this.okBtn.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(80, 23);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "&OK";
            // 
            // showAgainChBox
            // 
            this.showAgainChBox.EditValue = true;
            this.showAgainChBox.Location = new System.Drawing.Point(9, 142);
            this.showAgainChBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.showAgainChBox.Name = "showAgain";
            this.showAgainChBox.Properties.Caption = "Show Wizard again";
            this.showAgainChBox.Size = new System.Drawing.Size(376, 19);
            this.showAgainChBox.TabIndex = 2;
            // 
            // OptionsList
            // 
            this.OptionsList.Location = new System.Drawing.Point(9, 34);
            this.OptionsList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.OptionsList.Name = "taskList";
            this.OptionsList.Size = new System.Drawing.Size(376, 104);
            this.OptionsList.TabIndex = 1;
            this.OptionsList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.TaskList_ItemCheck);
            // 
            // questionTextLabel
            // 
            this.questionTextLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.questionTextLabel.Location = new System.Drawing.Point(9, 9);
            this.questionTextLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.questionTextLabel.Name = "questionTextLabel";
            this.questionTextLabel.Size = new System.Drawing.Size(376, 21);
            this.questionTextLabel.TabIndex = 0;
            // 
            // ConstructorInstallationWizard
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ignoreBtn;
            this.ClientSize = new System.Drawing.Size(394, 202);
            this.Controls.Add(this.ignoreBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.showAgainChBox);
            this.Controls.Add(this.OptionsList);
            this.Controls.Add(this.questionTextLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstructorInstallationWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wizard complete";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructorInstallationWizard_FormClosing);
            this.Load += new System.EventHandler(this.ConstructorInstallationWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.showAgainChBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
