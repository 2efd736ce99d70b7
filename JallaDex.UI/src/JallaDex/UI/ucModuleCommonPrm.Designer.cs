using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
  partial class ucModuleCommonPrm: ModuleControl
  {
    #region Поля

    #region Массивы

    /// <summary>
    /// Способ вида нумерации отображения
    /// </summary>
    DevExpress.XtraEditors.CheckEdit[] rbViewNumber;

    /// <summary>
    /// Способ перемещения отображения
    /// </summary>
    DevExpress.XtraEditors.CheckEdit[] rbMouseWheel;

    #endregion

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Прямое перемещение
    /// </summary>
    DevExpress.XtraEditors.CheckEdit rbDirectlyMove;

    /// <summary>
    /// Обратное перемещение
    /// </summary>
    DevExpress.XtraEditors.CheckEdit rbOppositeMove;

    /// <summary>
    /// Зум колесиком мыши
    /// </summary>
    DevExpress.XtraEditors.LabelControl label2;

    /// <summary>
    /// Шаг зума колесиком мыши
    /// </summary>
    DevExpress.XtraEditors.LabelControl lbMouseWheel;

    /// <summary>
    /// Шаг увеличения масштаба
    /// </summary>
    DevExpress.XtraEditors.ZoomTrackBarControl tbZoom;

    /// <summary>
    /// Шаг увеличения масштаба
    /// </summary>
    DevExpress.XtraEditors.LabelControl lbZoomStepVector;

    /// <summary>
    /// Заголовки
    /// </summary>
    DevExpress.XtraEditors.CheckEdit rbNumberView;

    /// <summary>
    /// Маркеры
    /// </summary>
    DevExpress.XtraEditors.CheckEdit rbMarkerView;

    /// <summary>
    /// Без нумерации
    /// </summary>
    DevExpress.XtraEditors.CheckEdit rbNumberNone;

    #endregion
    
    #region Методы

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
        components.Dispose();
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.rbOppositeMove = new DevExpress.XtraEditors.CheckEdit();
      this.rbDirectlyMove = new DevExpress.XtraEditors.CheckEdit();
      this.label2 = new DevExpress.XtraEditors.LabelControl();
      this.lbMouseWheel = new DevExpress.XtraEditors.LabelControl();
      this.tbZoom = new DevExpress.XtraEditors.ZoomTrackBarControl();
      this.lbZoomStepVector = new DevExpress.XtraEditors.LabelControl();
      this.rbNumberView = new DevExpress.XtraEditors.CheckEdit();
      this.rbMarkerView = new DevExpress.XtraEditors.CheckEdit();
      this.rbNumberNone = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbOppositeMove.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbDirectlyMove.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbZoom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbNumberView.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbMarkerView.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbNumberNone.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // rbOppositeMove
      // 
      this.rbOppositeMove.Location = new System.Drawing.Point(24, 47);
      this.rbOppositeMove.Name = "rbOppositeMove";
      this.rbOppositeMove.Properties.Caption = "Zoom Map to screen Centre";
      this.rbOppositeMove.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style5;
      this.rbOppositeMove.Properties.RadioGroupIndex = 1;
      this.rbOppositeMove.Properties.Tag = -1;
      this.rbOppositeMove.Size = new System.Drawing.Size(297, 19);
      this.rbOppositeMove.TabIndex = 2;
      this.rbOppositeMove.TabStop = false;
      this.rbOppositeMove.Tag = "1";
      this.rbOppositeMove.Click += new System.EventHandler(this.rbMouseWheel_Click);
      // 
      // rbDirectlyMove
      // 
      this.rbDirectlyMove.EditValue = true;
      this.rbDirectlyMove.Location = new System.Drawing.Point(24, 22);
      this.rbDirectlyMove.Name = "rbDirectlyMove";
      this.rbDirectlyMove.Properties.Caption = "Zoom Map at cursor position";
      this.rbDirectlyMove.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style5;
      this.rbDirectlyMove.Properties.RadioGroupIndex = 1;
      this.rbDirectlyMove.Properties.Tag = 1;
      this.rbDirectlyMove.Size = new System.Drawing.Size(297, 19);
      this.rbDirectlyMove.TabIndex = 1;
      this.rbDirectlyMove.Tag = "0";
      this.rbDirectlyMove.Click += new System.EventHandler(this.rbMouseWheel_Click);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(16, 3);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(101, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Mouse wheel zoom";
      // 
      // lbMouseWheel
      // 
      this.lbMouseWheel.Location = new System.Drawing.Point(16, 72);
      this.lbMouseWheel.Name = "lbMouseWheel";
      this.lbMouseWheel.Size = new System.Drawing.Size(159, 13);
      this.lbMouseWheel.TabIndex = 3;
      this.lbMouseWheel.Text = "Wheel zoom percentage step";
      // 
      // tbZoom
      // 
      this.tbZoom.EditValue = 10;
      this.tbZoom.Location = new System.Drawing.Point(249, 72);
      this.tbZoom.Name = "tbZoom";
      this.tbZoom.Properties.LargeChange = 10;
      this.tbZoom.Properties.Maximum = 100;
      this.tbZoom.Properties.Middle = 5;
      this.tbZoom.Properties.Minimum = 10;
      this.tbZoom.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
      this.tbZoom.Properties.SmallChange = 10;
      this.tbZoom.Size = new System.Drawing.Size(124, 23);
      this.tbZoom.TabIndex = 4;
      this.tbZoom.Value = 10;
      this.tbZoom.EditValueChanged += new System.EventHandler(this.tbZoom_EditValueChanged);
      // 
      // lbZoomStepVector
      // 
      this.lbZoomStepVector.Location = new System.Drawing.Point(16, 91);
      this.lbZoomStepVector.Name = "lbZoomStepVector";
      this.lbZoomStepVector.Size = new System.Drawing.Size(171, 13);
      this.lbZoomStepVector.TabIndex = 5;
      this.lbZoomStepVector.Text = "Zoom percentage tracking step";
      // 
      // rbNumberView
      // 
      this.rbNumberView.EditValue = true;
      this.rbNumberView.Location = new System.Drawing.Point(24, 110);
      this.rbNumberView.Name = "rbNumberView";
      this.rbNumberView.Properties.Caption = "Label";
      this.rbNumberView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style5;
      this.rbNumberView.Properties.RadioGroupIndex = 2;
      this.rbNumberView.Size = new System.Drawing.Size(191, 19);
      this.rbNumberView.TabIndex = 6;
      this.rbNumberView.Click += new System.EventHandler(this.ucModuleCommon_Click);
      // 
      // rbMarkerView
      // 
      this.rbMarkerView.Location = new System.Drawing.Point(24, 135);
      this.rbMarkerView.Name = "rbMarkerView";
      this.rbMarkerView.Properties.Caption = "Map Marker";
      this.rbMarkerView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style5;
      this.rbMarkerView.Properties.RadioGroupIndex = 2;
      this.rbMarkerView.Size = new System.Drawing.Size(191, 19);
      this.rbMarkerView.TabIndex = 7;
      this.rbMarkerView.TabStop = false;
      this.rbMarkerView.Click += new System.EventHandler(this.ucModuleCommon_Click);
      // 
      // rbNumberNone
      // 
      this.rbNumberNone.Location = new System.Drawing.Point(24, 160);
      this.rbNumberNone.Name = "rbNumberNone";
      this.rbNumberNone.Properties.Caption = "Get rid of stupid";
      this.rbNumberNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style5;
      this.rbNumberNone.Properties.RadioGroupIndex = 2;
      this.rbNumberNone.Size = new System.Drawing.Size(191, 19);
      this.rbNumberNone.TabIndex = 8;
      this.rbNumberNone.TabStop = false;
      this.rbNumberNone.Click += new System.EventHandler(this.ucModuleCommon_Click);
      // 
      // ucModuleCommonPrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.rbNumberNone);
      this.Controls.Add(this.rbMarkerView);
      this.Controls.Add(this.rbNumberView);
      this.Controls.Add(this.lbZoomStepVector);
      this.Controls.Add(this.tbZoom);
      this.Controls.Add(this.lbMouseWheel);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.rbOppositeMove);
      this.Controls.Add(this.rbDirectlyMove);
      this.Name = "ucModuleCommonPrm";
      this.SettingsGroupIndex = 2;
      this.Size = new System.Drawing.Size(445, 297);
      this.Text = "Common";
      this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ucModuleCommon_GetControlSettings);
      this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ucModuleCommon_SetControlSettings);
      this.Load += new System.EventHandler(this.ucModuleCommon_Load);
      ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbOppositeMove.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbDirectlyMove.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbZoom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbNumberView.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbMarkerView.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbNumberNone.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #endregion
  }
}
