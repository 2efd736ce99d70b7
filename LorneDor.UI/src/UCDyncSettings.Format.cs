using System.Drawing;
using System.Linq;

namespace LorneDor.UI
{
    public partial class UCDyncSettings
    {
        /// <summary>
        /// Shows the preset whose sides are these sizes (in either orientation), or none (the custom text) when no
        /// preset matches; the sizes stay as they are.
        /// </summary>
        private void ShowCustomSize(decimal w, decimal h)
        {
            var match = formatComboBoxItems.FirstOrDefault(item =>
            {
                var size = (PointF)item.Value;
                decimal x = (decimal)size.X, y = (decimal)size.Y;
                return (x == w && y == h) || (x == h && y == w);
            });
            luFormat.EditValueChanged -= luFormat_EditValueChanged;
            luFormat.EditValue = match?.Value;
            luFormat.EditValueChanged += luFormat_EditValueChanged;
        }
    }
}
