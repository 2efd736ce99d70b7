namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // The designer part initialises this binding source with the sheet's others but declares it nowhere.
    partial class ElementSelectorGrpComOptImagesSheet
    {
        private System.Windows.Forms.BindingSource tableListBindingSource = new System.Windows.Forms.BindingSource();
    }
}
