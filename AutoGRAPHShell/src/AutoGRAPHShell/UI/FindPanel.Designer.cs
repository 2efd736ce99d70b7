using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI {
    partial class FindPanel {
        private IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            _lookUpEdit = new ButtonEdit();
            _timer = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)(_lookUpEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _lookUpEdit
            // 
            _lookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            _lookUpEdit.Location = new System.Drawing.Point(0, 0);
            _lookUpEdit.Name = "_lookUpEdit";
            _lookUpEdit.Properties.Buttons.AddRange(new[]{
                                                     new EditorButton(ButtonPredefines.Combo)
                                                 });
            _lookUpEdit.Size = new System.Drawing.Size(273, 20);
            _lookUpEdit.TabIndex = 0;
            _lookUpEdit.ButtonClick += LookUpEdit_ButtonClick;
            _lookUpEdit.EditValueChanged += LookUpEdit_EditValueChanged;
            // 
            // _timer
            // 
            _timer.Tick += Timer_Tick;
            // 
            // _findPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(_lookUpEdit);
            Name = "_findPanel";
            Size = new System.Drawing.Size(273, 20);
            ((ISupportInitialize)(_lookUpEdit.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
