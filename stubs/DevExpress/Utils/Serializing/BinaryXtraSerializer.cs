// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.IO;

namespace DevExpress.Utils.Serializing
{
    /// <summary>Loads a saved layout into an object that can restore its layout from a stream.</summary>
    public class BinaryXtraSerializer
    {
        public void DeserializeObject(object obj, Stream stream, string appName)
        {
            var restore = obj?.GetType().GetMethod("RestoreLayoutFromStream", new[] { typeof(Stream) });
            restore?.Invoke(obj, new object[] { stream });
        }
    }
}
