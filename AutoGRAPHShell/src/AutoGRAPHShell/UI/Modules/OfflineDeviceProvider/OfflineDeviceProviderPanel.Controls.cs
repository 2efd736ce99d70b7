/*
 * Builds the panel's layout: a bottom toolbar with start, stop and erase buttons, two status
 * captions and a percentage progress bar, a top toolbar of four static captions, and a list
 * filling the remaining space where device events are logged. Button clicks and the Load event are
 * wired to handlers in the other part of this class. The Translatable string fields hold the texts
 * those handlers write into the list and captions.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USB;

namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
  public partial class OfflineDeviceProviderPanel : ModuleControl, IOfflineInfoProgress
  {
    /// <summary>
    /// Disposing the container also disposes the bar manager created inside it, and only then is
    /// the base control disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Every item is created before any is configured, and configuration is bracketed by
    /// BeginInit/EndInit and SuspendLayout/ResumeLayout so nothing lays out half-configured; all
    /// three buttons start disabled.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.StartButton = new DevExpress.XtraBars.BarButtonItem();
      this.barBEdit3 = new DevExpress.XtraBars.BarButtonItem();
      this.EraseButton = new DevExpress.XtraBars.BarButtonItem();
      this.barFirstAction = new DevExpress.XtraBars.BarStaticItem();
      this.barS22 = new DevExpress.XtraBars.BarStaticItem();
      this.barBEdit11 = new DevExpress.XtraBars.BarEditItem();
      this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.barExit = new DevExpress.XtraBars.BarStaticItem();
      this.barSt = new DevExpress.XtraBars.BarStaticItem();
      this.barEpr = new DevExpress.XtraBars.BarStaticItem();
      this.barBEdit = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
      this.listBoxControl = new DevExpress.XtraEditors.ListBoxControl();
    ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.listBoxControl)).BeginInit();
    this.SuspendLayout();
    // 
    // barManager1
    // 
    this.barManager1.AllowShowToolbarsPopup = false;
    this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
    this.barManager1.DockControls.Add(this.barDockControl1);
    this.barManager1.DockControls.Add(this.barDockControl3);
    this.barManager1.DockControls.Add(this.barDockControl2);
    this.barManager1.DockControls.Add(this.barDockControl4);
    this.barManager1.Form = this;
    this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barExit,
            this.barSt,
            this.barEpr,
            this.barFirstAction,
            this.barS22,
            this.barBEdit11,
            this.barBEdit3,
            this.StartButton,
            this.barBEdit,
            this.EraseButton});
    this.barManager1.MaxItemId = 15;
    this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
    // 
    // bar1
    // 
    this.bar1.BarName = global::StringDecoder.DecodeString("", 58077);
    this.bar1.DockCol = 0;
    this.bar1.DockRow = 0;
    this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
    this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.StartButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBEdit3),
            new DevExpress.XtraBars.LinkPersistInfo(this.EraseButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFirstAction, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barS22),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBEdit11)});
    this.bar1.OptionsBar.AllowQuickCustomization = false;
    this.bar1.OptionsBar.DisableCustomization = true;
    this.bar1.OptionsBar.DisableClose = true;
    this.bar1.OptionsBar.DrawDragBorder = false;
    this.bar1.OptionsBar.UseWholeRow = true;
    this.bar1.Text = global::StringDecoder.DecodeString("", 58077);
    // 
    // StartButton
    // 
    this.StartButton.Caption = global::StringDecoder.DecodeString("", 61645);
    this.StartButton.Enabled = false;
    this.StartButton.Id = 12;
    this.StartButton.ImageOptions.SvgImage = Properties.Resources.SvgResource071;
    this.StartButton.Name = global::StringDecoder.DecodeString("", 57794);
    this.StartButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
    this.StartButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onDownloadStart);
    // 
    // barBEdit3
    // 
    this.barBEdit3.Caption = global::StringDecoder.DecodeString("", 57741);
    this.barBEdit3.Enabled = false;
    this.barBEdit3.Id = 11;
    this.barBEdit3.ImageOptions.SvgImage = Properties.Resources.SvgResource194;
    this.barBEdit3.Name = global::StringDecoder.DecodeString("", 62903);
    this.barBEdit3.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
    this.barBEdit3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onDownloadStop);  
    // 
    // EraseButton
    // 
    this.EraseButton.Caption = global::StringDecoder.DecodeString("", 60536);
    this.EraseButton.Enabled = false;
    this.EraseButton.Id = 14;
    this.EraseButton.ImageOptions.SvgImage = Properties.Resources.SvgResource012;
    this.EraseButton.Name = global::StringDecoder.DecodeString("", 63246);
    this.EraseButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
    this.EraseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onErasingClick);
    // 
    // barFirstAction
    // 
    this.barFirstAction.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.barFirstAction.Caption = global::StringDecoder.DecodeString("", 59280);
    this.barFirstAction.Id = 6;
    this.barFirstAction.Name = global::StringDecoder.DecodeString("", 63233);
    // 
    // barS22
    // 
    this.barS22.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.barS22.Caption = global::StringDecoder.DecodeString("", 61656);
    this.barS22.Id = 7;
    this.barS22.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F,  System.Drawing.FontStyle.Bold,  System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.barS22.ItemAppearance.Normal.Options.UseFont = true;
    this.barS22.Name = global::StringDecoder.DecodeString("", 61724);
    // 
    // barBEdit11
    // 
    this.barBEdit11.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
    this.barBEdit11.Edit = this.repositoryItemProgressBar1;
    this.barBEdit11.EditValue = 0;
    this.barBEdit11.EditWidth = 99;
    this.barBEdit11.Id = 8;
    this.barBEdit11.Name = global::StringDecoder.DecodeString("", 60478);
    // 
    // repositoryItemProgressBar1
    // 
    this.repositoryItemProgressBar1.Name = global::StringDecoder.DecodeString("", 60734);
    this.repositoryItemProgressBar1.ShowTitle = true;
    // 
    // bar2
    // 
    this.bar2.BarName = global::StringDecoder.DecodeString("", 61882);
    this.bar2.DockCol = 0;
    this.bar2.DockRow = 0;
    this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
    this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barExit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSt),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEpr),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBEdit)});
    this.bar2.OptionsBar.AllowQuickCustomization = false;
    this.bar2.OptionsBar.DisableCustomization = true;
    this.bar2.OptionsBar.DrawDragBorder = false;
    this.bar2.OptionsBar.UseWholeRow = true;
    this.bar2.Text = global::StringDecoder.DecodeString("", 61882);
    // 
    // barExit
    // 
    this.barExit.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.barExit.Caption = global::StringDecoder.DecodeString("", 61922);
    this.barExit.Id = 1;
    this.barExit.Name = global::StringDecoder.DecodeString("", 59430);
    // 
    // barSt
    // 
    this.barSt.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
    this.barSt.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.barSt.Caption = global::StringDecoder.DecodeString("", 58372);
    this.barSt.Id = 2;
    this.barSt.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F,  System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.barSt.ItemAppearance.Normal.Options.UseFont = true;
    this.barSt.Name = global::StringDecoder.DecodeString("", 59500);
    this.barSt.Size = new System.Drawing.Size(75, 0);
    this.barSt.Width = 75;
    // 
    // barEpr
    // 
    this.barEpr.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.barEpr.Caption = global::StringDecoder.DecodeString("", 62014);
    this.barEpr.Id = 4;
    this.barEpr.Name = global::StringDecoder.DecodeString("", 58564);
    // 
    // barBEdit
    // 
    this.barBEdit.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
    this.barBEdit.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.barBEdit.Caption = global::StringDecoder.DecodeString("", 58372);
    this.barBEdit.Id = 13;
    this.barBEdit.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F,  System.Drawing.FontStyle.Bold,  System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.barBEdit.ItemAppearance.Normal.Options.UseFont = true;
    this.barBEdit.Name = global::StringDecoder.DecodeString("", 60280);
    this.barBEdit.Size = new System.Drawing.Size(100, 0);
    this.barBEdit.Width = 100;
    // 
    // barDockControl1
    // 
    this.barDockControl1.CausesValidation = false;
    this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
    this.barDockControl1.Location = new System.Drawing.Point(0, 0);
    this.barDockControl1.Manager = this.barManager1;
    this.barDockControl1.Size = new System.Drawing.Size(536, 29);
    // 
    // barDockControl3
    // 
    this.barDockControl3.CausesValidation = false;
    this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.barDockControl3.Location = new System.Drawing.Point(0, 156);
    this.barDockControl3.Manager = this.barManager1;
    this.barDockControl3.Size = new System.Drawing.Size(536, 31);
    // 
    // barDockControl2
    // 
    this.barDockControl2.CausesValidation = false;
    this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Left;
    this.barDockControl2.Location = new System.Drawing.Point(0, 29);
    this.barDockControl2.Manager = this.barManager1;
    this.barDockControl2.Size = new System.Drawing.Size(0, 127);
    // 
    // barDockControl4
    // 
    this.barDockControl4.CausesValidation = false;
    this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
    this.barDockControl4.Location = new System.Drawing.Point(536, 29);
    this.barDockControl4.Manager = this.barManager1;
    this.barDockControl4.Size = new System.Drawing.Size(0, 127);
    // 
    // listBoxControl
    // 
    this.listBoxControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.listBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
    this.listBoxControl.Location = new System.Drawing.Point(0, 29);
    this.listBoxControl.Name = global::StringDecoder.DecodeString("", 62132);
    this.listBoxControl.Size = new System.Drawing.Size(536, 127);
    this.listBoxControl.TabIndex = 14;
    // 
    // OfflineDeviceProviderPanel
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.listBoxControl);
    this.Controls.Add(this.barDockControl2);
    this.Controls.Add(this.barDockControl4);
    this.Controls.Add(this.barDockControl3);
    this.Controls.Add(this.barDockControl1);
    this.Name = global::StringDecoder.DecodeString("", 60712);
    this.Size = new System.Drawing.Size(536, 187);
    this.Text = global::StringDecoder.DecodeString("", 57452);
    this.Load += new System.EventHandler(this.OfflineDeviceProviderPanel_Load);
    ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.listBoxControl)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
    }

    #region UI

    private System.ComponentModel.IContainer components;
    DevExpress.XtraBars.BarManager barManager1;
    DevExpress.XtraBars.Bar bar1;
    DevExpress.XtraBars.Bar bar2;
    DevExpress.XtraBars.BarDockControl barDockControl1;
    DevExpress.XtraBars.BarDockControl barDockControl2;
    DevExpress.XtraBars.BarDockControl barDockControl3;
    DevExpress.XtraBars.BarDockControl barDockControl4;
    DevExpress.XtraBars.BarStaticItem barExit;
    DevExpress.XtraBars.BarStaticItem barSt;
    DevExpress.XtraBars.BarStaticItem barEpr;
    DevExpress.XtraBars.BarStaticItem barFirstAction;
    DevExpress.XtraBars.BarStaticItem barS22;
    /// <summary>
    /// Progress bar on the bottom toolbar, right-aligned; DataArrived sets its value as a
    /// percentage.
    /// </summary>
    DevExpress.XtraBars.BarEditItem barBEdit11;
    DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
    /// <summary>
    /// Bottom-toolbar button whose click runs onDownloadStop.
    /// </summary>
    DevExpress.XtraBars.BarButtonItem barBEdit3;
    DevExpress.XtraEditors.ListBoxControl listBoxControl;
    DevExpress.XtraBars.BarStaticItem barBEdit;
    internal DevExpress.XtraBars.BarButtonItem StartButton;
    internal DevExpress.XtraBars.BarButtonItem EraseButton;
    #endregion

    [Translatable]
    public string str_Connected = global::StringDecoder.DecodeString("", 63469);
    [Translatable]
    public string str_Disconnected = global::StringDecoder.DecodeString("", 63711);
    [Translatable]
    public string str_Init = global::StringDecoder.DecodeString("", 59085);
    [Translatable]
    public string str_InitInfo = global::StringDecoder.DecodeString("", 58992);
    /// <summary>
    /// Format string that receives the done and total counts, in that order.
    /// </summary>
    [Translatable]
    public string str_Reading = global::StringDecoder.DecodeString("", 61723);
    [Translatable]
    public string str_StateStopped = global::StringDecoder.DecodeString("", 57665);
    [Translatable]
    public string str_StateReading = global::StringDecoder.DecodeString("", 62898);
    [Translatable]
    public string str_StateErasing = global::StringDecoder.DecodeString("", 57474);
    [Translatable]
    public string str_StateDisconnected = global::StringDecoder.DecodeString("", 60379);
    /// <summary>
    /// Question shown in the Yes/No dialog before erasing starts.
    /// </summary>
    [Translatable]
    public string str_EraseConfirm = global::StringDecoder.DecodeString("", 61385);
  }
}
