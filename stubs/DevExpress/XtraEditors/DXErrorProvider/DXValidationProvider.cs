// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider (a plain replacement over Windows Forms):
// a component that holds the validation mode; the code here sets it up in InitializeComponent only.
using System.ComponentModel;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXValidationProvider : Component, ISupportInitialize
    {
        public DXValidationProvider()
        {
        }

        public DXValidationProvider(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ValidationMode ValidationMode { get; set; } = ValidationMode.Auto;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
