/*
 * Edits the hint template stored in a setModuleMapsCommonDevice settings object for one of three
 * levels chosen by hintMode: Car, Track or Stage. The host raises GetControlSettings to load that
 * level's template into the memo and to remember the shell and device. It raises
 * SetControlSettings to write the trimmed memo text back. Two buttons replace the memo text, one
 * with a template generated from the device's parameter groups and one with a fixed template, and
 * a third shows a rendered preview as a tooltip. The button handlers use the shell and device
 * saved by the load handler, so that event must fire first.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Container;
using System.Diagnostics;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Resources;
using GeoClasses;

namespace JallaDex.UI
{
	public class ucDeviceCommonSettingsHint : ModuleControl
	{
        /// <summary>
        /// Confirmation text shown with Yes/No before either default button overwrites a memo that
        /// is not empty.
        /// </summary>
        [Translatable]
        public string captionAreYouSure = "Внимание !!! После выполнения действия все заданные настройки изменятся на настройки по умочнанию. Действительно выполнить действие ?";

        /// <summary>
        /// Column captions passed to GetHintStr when the preview tooltip is built; the first entry
        /// is left empty.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameDemo = new string[] { string.Empty, "Синтаксис", "Описание", "Пример заполнения" };

        /// <summary>
        /// Caption passed to the preview only in Stage mode; the other modes pass an empty caption.
        /// </summary>
        [Translatable]
        public string strStageName = "Этап";


        /// <summary>
        /// Set by OnGetControlSettings together with myDevice; every button handler that builds a
        /// template reads both to query the device's parameter groups.
        /// </summary>
        private AGInterfaces.IAutoGRAPHShell myAutoGRAPHShell;
        private Guid myDevice = Guid.Empty;
        /// <summary>
        /// Picks which template field is loaded, saved and regenerated, starting at Car. Any other
        /// value leaves the memo and the settings untouched and makes the generated-default button
        /// do nothing.
        /// </summary>
        internal LevelValue hintMode = LevelValue.Car;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit memoEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDefault;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDefaultOneType;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDefinition;
        private DevExpress.Utils.ToolTipController toolTipController;


        public ucDeviceCommonSettingsHint()
		{
			InitializeComponent();

           
            // Loading and saving the template happen only through these two host events.
            this.SetControlSettings += new ControlSettingsEventHandler(OnSetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(OnGetControlSettings);
        }



        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {

            // Shell and device are stored before the null check, so the buttons can still query
            // the device when the settings object has another type.
            myAutoGRAPHShell = e.ShellProvider;
            myDevice = e.Guid;
            setModuleMapsCommonDevice Settings = e.SettingsObject as setModuleMapsCommonDevice;

            GroupOrElementInfo elementInfo = e.ShellProvider.GetElementNodeInfo(ElementType.Device, e.Guid);


            if (Settings == null) return;
            switch (hintMode)
            {
                case LevelValue.Car:
                    this.memoEdit.Text = Settings.templatHintCar;
                    break;

                case LevelValue.Track:
                    this.memoEdit.Text = Settings.templatHintTrack;
                    break;

                case LevelValue.Stage:
                    this.memoEdit.Text = Settings.templatHintStages;
                    break;
            }




        }



        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GroupOrElementInfo elementInfo = e.ShellProvider.GetElementNodeInfo(ElementType.Device, e.Guid);


            setModuleMapsCommonDevice Settings = e.SettingsObject as setModuleMapsCommonDevice;
            if (Settings == null) return;
            switch (hintMode)
            {
                case LevelValue.Car:
                    // Trimmed before storing, so leading and trailing spaces or blank lines typed
                    // in the memo are not saved; for example "  %E%\r\n" is stored as "%E%".
                    Settings.templatHintCar = this.memoEdit.Text.Trim();
                    break;

                case LevelValue.Track:
                    Settings.templatHintTrack = this.memoEdit.Text.Trim();
                    break;

                case LevelValue.Stage:
                    Settings.templatHintStages = this.memoEdit.Text.Trim();
                    break;
            }

        }

        private void simpleButtonDefault_Click(object sender, EventArgs e)
        {
            // The prompt is skipped when the memo is empty because nothing would be lost; any
            // answer but Yes leaves the memo unchanged.
            if (!string.IsNullOrEmpty(this.memoEdit.Text))
                if (XtraMessageBox.Show(this, this.captionAreYouSure, string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            AGInterfaces.DevPrmsGroupInfo[] paramInfoArray;
            // Each level asks the viewer for the parameter groups of its own DevPrmsType for the
            // current device.
            switch (hintMode)
            {
                case LevelValue.Car:
                    paramInfoArray = this.myAutoGRAPHShell.Viewer.GetDevPrmsGroupInfoArray(this.myDevice, DevPrmsType.CommonSetCar, ImagesSize.Default);
                    break;

                case LevelValue.Track:
                    paramInfoArray = this.myAutoGRAPHShell.Viewer.GetDevPrmsGroupInfoArray(this.myDevice, DevPrmsType.CommonSetTrack, ImagesSize.Default);
                    break;

                case LevelValue.Stage:
                    paramInfoArray = this.myAutoGRAPHShell.Viewer.GetDevPrmsGroupInfoArray(this.myDevice, DevPrmsType.CommonSetStage, ImagesSize.Default);
                    break;

                default:
                    paramInfoArray = null;
                    break;


            }


            // The new memo text is whatever GetHintStr returns when given an empty string in the
            // argument slot where the preview handler passes the template.
            if (paramInfoArray != null)
                this.memoEdit.Text = ucMapViewerArea.GetHintStr(this.myAutoGRAPHShell, paramInfoArray, null, null, string.Empty, null, string.Empty, string.Empty, null);
        }

        private void simpleButtonDefaultOneType_Click(object sender, EventArgs e)
        {
            // Same confirmation rule as the generated-default button.
            if (!string.IsNullOrEmpty(this.memoEdit.Text))
                if (XtraMessageBox.Show(this, this.captionAreYouSure, string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;


            switch (hintMode)
            {
                case LevelValue.Car:
                    // Car and Track use literal templates of %-delimited tokens, one string per
                    // hint line, joined with Environment.NewLine.
                    this.memoEdit.Text = "%E%" + Environment.NewLine +
                        "%FIO_TIT%: %FIO_PDA%" + Environment.NewLine +
                        "%VSTART_TIT%: %VSTART%" + Environment.NewLine +
                    "%INIT_TIT%: %INIT%" + Environment.NewLine +
                    "%DESCRIPTION%" + Environment.NewLine +

                    "%L_GPRS%: %GPRS%, %SATINF%" + Environment.NewLine +
                    "%V_TIT%: %V%/%MID(V_AVG)%/%MAX(V_MAX)% %V_SM_TIT%" + Environment.NewLine +
                    "%MOT_TIT%: %MOT%/%ENG%  %KM_TIT% %DS%/%DE%  %TIME_TIT% %MIN(TS%MTEM%)% %H_MIN_TIT%" + Environment.NewLine +
                    "%COMMENT%";
                    break;

                case LevelValue.Track:
                    this.memoEdit.Text = "%E%" + Environment.NewLine +
                        "%WTANC_TIT%: %WTANC%" + Environment.NewLine +
                        "%SPEED_MAX_TIT%: %MAX(V)%(%ST(V_MAX)%) %V_SM_TIT%" + Environment.NewLine +
                        "%TPER_TIT%: %ST(TPER)%" + Environment.NewLine +
                        "%COMMENT%";
                    break;

                case LevelValue.Stage:
                    {
                        // Each id is looked up with ResourceStringTable.GetString in array order,
                        // and the results are joined one per line. Reordering the ids reorders the
                        // template lines.
                        int[] stageTemplateLines = new int[]
                        {
                            30533, 27564, 30588, 28833, 28899, 28733, 28744, 28796, 29122, 29149,
                            28931, 29033, 29048, 29358, 29204, 29223, 29269, 29619, 29634, 29680,
                            29534, 31896, 31950, 31807, 31865, 32175, 32028, 32094, 32396, 32509,
                            32319, 32365, 32722, 32538, 32597, 30966, 30753, 31129, 31201, 30992,
                            31421, 31468, 31332, 31660, 31711, 31608, 1195, 1059, 1131, 1434,
                            1351, 1398, 1774, 1576, 1630, 2039, 1829, 138, 212, 250,
                            403, 449, 310, 368, 678, 575, 621, 978, 796, 834,
                            3291, 3081, 3198, 3480, 3531, 3353, 3387, 3434, 3768, 3815,
                            3603, 3695, 3977, 4024, 3854, 3881, 3929, 2221, 2252, 2300,
                            2112, 2123, 2173, 2495
                        };
                        this.memoEdit.Text = string.Join(Environment.NewLine, Array.ConvertAll<int, string>(stageTemplateLines, ResourceStringTable.GetString));
                    }
                    break;

            }
        }

        private void hyperlinkLabelControl_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            try
            {
                // Opens the clicked link through the shell's default handler; any exception is
                // caught and ignored, and LinkVisited then stays unset.
                Process.Start(e.Link);
                hyperlinkLabelControl.LinkVisited = true;
            }
            catch { }
        }

        private void simpleButtonDefinition_Click(object sender, EventArgs e)
        {
            AGInterfaces.DevPrmsGroupInfo[] paramInfoArray;
            string caption = string.Empty;
            // The caption stays empty except in Stage mode.
            switch (hintMode)
            {
                case LevelValue.Car:
                    paramInfoArray = this.myAutoGRAPHShell.Viewer.GetDevPrmsGroupInfoArray(this.myDevice, DevPrmsType.CommonSetCar, ImagesSize.Default);
                    break;

                case LevelValue.Track:
                    paramInfoArray = this.myAutoGRAPHShell.Viewer.GetDevPrmsGroupInfoArray(this.myDevice, DevPrmsType.CommonSetTrack, ImagesSize.Default);
                    break;

                case LevelValue.Stage:
                    caption = this.strStageName;
                    paramInfoArray = this.myAutoGRAPHShell.Viewer.GetDevPrmsGroupInfoArray(this.myDevice, DevPrmsType.CommonSetStage, ImagesSize.Default);
                    break;

                default:
                    paramInfoArray = null;
                    break;

            }
            string memoHint;
            // An empty memo is previewed as the generated default template, the same text
            // simpleButtonDefault would put into the memo.
            if (string.IsNullOrEmpty(this.memoEdit.Text))
                memoHint = ucMapViewerArea.GetHintStr(this.myAutoGRAPHShell, paramInfoArray, null, null, string.Empty, null, string.Empty, string.Empty, null);
            else memoHint = this.memoEdit.Text;

            // This second call receives the template, the caption and the demo column captions,
            // and its result is the tooltip text.
            string hint = ucMapViewerArea.GetHintStr(this.myAutoGRAPHShell, paramInfoArray, null, null, memoHint, null,string.Empty, caption, this.arr_columnNameDemo);

            // Anchored to the button's lower right; the controller set up in InitializeComponent
            // allows HTML text and hides the hint after 3000 ms.
            this.toolTipController.ShowHint(hint, this.simpleButtonDefinition, ToolTipLocation.BottomRight);
        }

        protected override void Dispose(bool disposing)
        {
            // Components such as the tooltip controller are released only on explicit disposal,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the memo fills the top and stretches with the control, the two default
        /// buttons sit bottom-left and the preview button bottom-right. Control names and captions
        /// come from ResourceStringTable, and the BeginInit calls are paired with EndInit calls
        /// before layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonDefault = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDefaultOneType = new DevExpress.XtraEditors.SimpleButton();
            this.hyperlinkLabelControl = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.simpleButtonDefinition = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoEdit
            // 
            this.memoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit.EditValue = "";
            this.memoEdit.Location = new System.Drawing.Point(3, 22);
            this.memoEdit.Name = ResourceStringTable.GetString(2353);
            this.memoEdit.Properties.Appearance.Font = new System.Drawing.Font(ResourceStringTable.GetString(2369), 8.25F);
            this.memoEdit.Properties.Appearance.Options.UseFont = true;
            this.memoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoEdit.Properties.WordWrap = false;
            this.memoEdit.Size = new System.Drawing.Size(447, 274);
            this.memoEdit.TabIndex = 0;
            // 
            // simpleButtonDefault
            // 
            this.simpleButtonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonDefault.Location = new System.Drawing.Point(3, 302);
            this.simpleButtonDefault.Name = ResourceStringTable.GetString(2389);
            this.simpleButtonDefault.Size = new System.Drawing.Size(110, 23);
            this.simpleButtonDefault.TabIndex = 1;
            this.simpleButtonDefault.Text = ResourceStringTable.GetString(2349);
            this.simpleButtonDefault.Click += new System.EventHandler(this.simpleButtonDefault_Click);
            // 
            // simpleButtonDefaultOneType
            // 
            this.simpleButtonDefaultOneType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonDefaultOneType.Location = new System.Drawing.Point(119, 302);
            this.simpleButtonDefaultOneType.Name = ResourceStringTable.GetString(2704);
            this.simpleButtonDefaultOneType.Size = new System.Drawing.Size(110, 23);
            this.simpleButtonDefaultOneType.TabIndex = 2;
            this.simpleButtonDefaultOneType.Text = ResourceStringTable.GetString(2395);
            this.simpleButtonDefaultOneType.Click += new System.EventHandler(this.simpleButtonDefaultOneType_Click);
            // 
            // hyperlinkLabelControl
            // 
            this.hyperlinkLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLabelControl.Location = new System.Drawing.Point(3, 3);
            this.hyperlinkLabelControl.Name = ResourceStringTable.GetString(2692);
            this.hyperlinkLabelControl.Size = new System.Drawing.Size(94, 13);
            this.hyperlinkLabelControl.TabIndex = 3;
            this.hyperlinkLabelControl.Text = ResourceStringTable.GetString(2499);
            this.hyperlinkLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.hyperlinkLabelControl_HyperlinkClick);
            // 
            // simpleButtonDefinition
            // 
            this.simpleButtonDefinition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonDefinition.Location = new System.Drawing.Point(340, 302);
            this.simpleButtonDefinition.Name = ResourceStringTable.GetString(2722);
            this.simpleButtonDefinition.Size = new System.Drawing.Size(110, 23);
            this.simpleButtonDefinition.TabIndex = 4;
            this.simpleButtonDefinition.Text = ResourceStringTable.GetString(2714);
            this.simpleButtonDefinition.Click += new System.EventHandler(this.simpleButtonDefinition_Click);
            // 
            // toolTipController
            // 
            this.toolTipController.AllowHtmlText = true;
            this.toolTipController.AutoPopDelay = 3000;
            this.toolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.False;
            this.toolTipController.Rounded = true;
            this.toolTipController.RoundRadius = 10;
            this.toolTipController.ShowBeak = true;
            this.toolTipController.ToolTipAnchor = DevExpress.Utils.ToolTipAnchor.Object;
            this.toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomRight;
            this.toolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            // 
            // ucDeviceCommonSettingsHint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonDefinition);
            this.Controls.Add(this.hyperlinkLabelControl);
            this.Controls.Add(this.simpleButtonDefaultOneType);
            this.Controls.Add(this.simpleButtonDefault);
            this.Controls.Add(this.memoEdit);
            this.Name = ResourceStringTable.GetString(2403);
            this.Size = new System.Drawing.Size(453, 328);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
