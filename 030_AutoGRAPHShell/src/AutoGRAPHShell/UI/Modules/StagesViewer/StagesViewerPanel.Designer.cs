#pragma warning disable BC42353

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
    using AutoGRAPHShell.UI.Modules.TripsSelector;
    using AGInterfaces.UI;
    using AGInterfaces.UI.Extenders;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTab;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class StagesViewerPanel
    {
        #region Methods: initialization

        /// <summary>
        /// Освобождает используемые ресурсы.
        /// </summary>
        /// <param name="disposing"> Освободить управляемые ресурсы. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StagesViewerPanel));
            this.xtraTabControl = new XtraTabControl();
            this.tabImageCollection = new ImageCollection(this.components);
            this.barManager = new BarManager(this.components);
            this.bar = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabImageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            //
            this.xtraTabControl.BorderStyle = BorderStyles.NoBorder;
            this.xtraTabControl.Dock = DockStyle.Fill;
            this.xtraTabControl.Location = new Point(0, 29);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.ShowTabHeader = DefaultBoolean.False;
            this.xtraTabControl.Size = new Size(600, 135);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.SelectedPageChanged += this.XtraTabControlSelectedPageChanged;
            // 
            // tabImageCollection
            // 
            this.tabImageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("tabImageCollection.ImageStream")));
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] {
            this.bar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 1;
            // 
            // bar
            // 
            this.bar.BarName = "";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = BarDockStyle.Top;
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.Text = "";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(600, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 164);
            this.barDockControlBottom.Size = new Size(600, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 29);
            this.barDockControlLeft.Size = new Size(0, 135);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(600, 29);
            this.barDockControlRight.Size = new Size(0, 135);
            // 
            // StagesViewerPanel
            // 
            this.Size = new Size(600, 164);
            this.Text = "";
            this.SetControlSettings += this.OnSetControlSettings;
            this.GetControlSettings += this.OnGetControlSettings;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Load += this.OnLoad;
            this.Name = "";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabImageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private properties and fields

        private IContainer components;
        private XtraTabControl xtraTabControl;
        private ImageCollection tabImageCollection;
        private BarManager barManager;
        private Bar bar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        #endregion
    }
}
