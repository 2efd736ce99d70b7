/*
 * An empty user control holding a BindingSource and geofence view options, which the designer
 * writes property by property into the host because ViewOptions is read-only with Content
 * visibility.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace AGInterfaces.UI;

public sealed class GeoFenceSelectorControl : UserControl
{
    private IContainer components;
    public BindingSource bs;

    private GFSCViewOptions viewOptions = new();
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public GFSCViewOptions ViewOptions => viewOptions;

    public GeoFenceSelectorControl()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        // The container owns the BindingSource.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        bs = new BindingSource(components);
        ((ISupportInitialize)bs).BeginInit();
        SuspendLayout();
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Name = "ElementSelectorControl";
        ((ISupportInitialize)bs).EndInit();
        ResumeLayout(false);
    }
}
