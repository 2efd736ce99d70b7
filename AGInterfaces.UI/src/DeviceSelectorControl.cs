/*
 * An empty user control holding a BindingSource and device view options; ViewOptions is read-only,
 * and Content serialization makes the designer write the options' own properties into the host
 * instead of replacing the object.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace AGInterfaces.UI;

public sealed class DeviceSelectorControl : UserControl, ISupportInitialize
{
    private IContainer components;
    public BindingSource bs;

    private DSCViewOptions viewOptions = new();
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public DSCViewOptions ViewOptions => viewOptions;

    public DeviceSelectorControl()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        // Disposing the container also disposes the BindingSource created inside it.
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

    // Hosts' designers wrap their setting of ViewOptions in BeginInit/EndInit; nothing waits for it.
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
}
