namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    using AGInterfaces;

    using System.Drawing;

    partial class MainImageSelectorModComOptSizesSheet
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit _largeImagesSizeComboBox;
        private DevExpress.XtraEditors.LookUpEdit _smallImagesSizeComboBox;
        private DevExpress.XtraEditors.GroupControl _formGroupImages;
        private DevExpress.XtraEditors.LabelControl _largeImagesSizeLabel;
        private DevExpress.XtraEditors.LookUpEdit _mediumImagesSizeComboBox;
        private DevExpress.XtraEditors.LabelControl _mediumImagesSizeLabel;
        private DevExpress.XtraEditors.LabelControl _smallImagesSizeLabel;

        public LookUpEditItem[] smallImagesSizeComboBoxItems = new AGInterfaces.LookUpEditItem[] {
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(16, 16), MainImageSelectorResource.Size16x16_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(24, 16), MainImageSelectorResource.Size24x16_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(24, 24), MainImageSelectorResource.Size24x24_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(32, 16), MainImageSelectorResource.Size32x16_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(32, 24), MainImageSelectorResource.Size32x24_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(32, 32), MainImageSelectorResource.Size32x32_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(40, 20), MainImageSelectorResource.Size40x20_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(40, 32), MainImageSelectorResource.Size40x32_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(40, 40), MainImageSelectorResource.Size40x40_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(48, 24), MainImageSelectorResource.Size48x24_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(48, 36), MainImageSelectorResource.Size48x36_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(48, 48), MainImageSelectorResource.Size48x48_Text)};
        public LookUpEditItem[] mediumImagesSizeComboBoxItems = new AGInterfaces.LookUpEditItem[] {
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(16, 16), MainImageSelectorResource.Size16x16_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(24, 16), MainImageSelectorResource.Size24x16_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(24, 24), MainImageSelectorResource.Size24x24_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(36, 18), MainImageSelectorResource.Size36x18_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(36, 28), MainImageSelectorResource.Size36x28_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(36, 36), MainImageSelectorResource.Size36x36_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(56, 28), MainImageSelectorResource.Size56x28_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(56, 40), MainImageSelectorResource.Size56x40_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(56, 56), MainImageSelectorResource.Size56x56_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(76, 38), MainImageSelectorResource.Size76x38_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(76, 56), MainImageSelectorResource.Size76x56_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(76, 76), MainImageSelectorResource.Size76x76_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(96, 48), MainImageSelectorResource.Size96x48_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(96, 72), MainImageSelectorResource.Size96x72_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(96, 96), MainImageSelectorResource.Size96x96_Text)};
        public LookUpEditItem[] largeImagesSizeComboBoxItems = new AGInterfaces.LookUpEditItem[] {
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(32, 16), MainImageSelectorResource.Size32x16_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(32, 32), MainImageSelectorResource.Size32x32_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(48, 24), MainImageSelectorResource.Size48x24_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(48, 36), MainImageSelectorResource.Size48x36_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(48, 48), MainImageSelectorResource.Size48x48_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(64, 32), MainImageSelectorResource.Size64x32_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(64, 48), MainImageSelectorResource.Size64x48_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(64, 64), MainImageSelectorResource.Size64x64_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(80, 40), MainImageSelectorResource.Size80x40_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(80, 60), MainImageSelectorResource.Size80x60_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(80, 80), MainImageSelectorResource.Size80x80_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(96, 48), MainImageSelectorResource.Size96x48_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(96, 72), MainImageSelectorResource.Size96x72_Text),
            new AGInterfaces.LookUpEditItem(new System.Drawing.Size(96, 96), MainImageSelectorResource.Size96x96_Text)};
    }
}
