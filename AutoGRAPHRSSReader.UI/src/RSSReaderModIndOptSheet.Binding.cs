using System.Windows.Forms;

namespace AutoGRAPHRSSReader.UI
{
    public partial class RSSReaderModIndOptSheet
    {
        /// <summary>The source the interval lookup is bound through: the reader's own settings.</summary>
        private BindingSource bindingSource = new BindingSource { DataSource = typeof(ModIndSettings) };
    }
}
