// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (a plain replacement over Windows Forms):
// the WinForms ErrorProvider, which shows an icon with the error text beside the control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider provider = new ErrorProvider();
        private readonly Dictionary<Control, ErrorType> errorTypes = new Dictionary<Control, ErrorType>();

        public DXErrorProvider()
        {
            provider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public DXErrorProvider(IContainer container) : this()
        {
            container?.Add(this);
        }

        // Designers wrap their InitializeComponent in BeginInit/EndInit; the WinForms provider holds its updates meanwhile.
        public void BeginInit() => ((ISupportInitialize)provider).BeginInit();

        public void EndInit() => ((ISupportInitialize)provider).EndInit();

        public ContainerControl ContainerControl
        {
            get { return provider.ContainerControl; }
            set { provider.ContainerControl = value; }
        }

        /// <summary>True while some control shows an error.</summary>
        public bool HasErrors => errorTypes.Count > 0;

        public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);

        /// <summary>Shows the text beside the control; an empty text clears the control's error.</summary>
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            provider.SetError(control, errorText ?? string.Empty);
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None)
                errorTypes.Remove(control);
            else
                errorTypes[control] = errorType;
        }

        public string GetError(Control control) => provider.GetError(control);

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) => provider.SetIconAlignment(control, alignment);

        public void ClearErrors()
        {
            provider.Clear();
            errorTypes.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
