// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.IO;

namespace DevExpress.Utils.Serializing
{
    /// <summary>An object whose layout can be restored from a stream written by its SaveLayoutToStream.</summary>
    public interface ISupportXtraSerializer
    {
        void RestoreLayoutFromStream(Stream stream);
    }
}
