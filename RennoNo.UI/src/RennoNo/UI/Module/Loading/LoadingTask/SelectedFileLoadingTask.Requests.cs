using System.Linq;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public partial class SelectedFileLoadingTask
    {
        /// <summary>A file handed over is no longer asked for, so a further attempt does not fetch it again.</summary>
        protected override void UpdateRequests(BinaryFile loadedFile)
        {
            foreach (var request in requests.Where(r => r.SerialNumber == loadedFile.DeviceSerialNumber))
                request.FileRequests.RemoveAll(f => f.Date == loadedFile.Date);
        }
    }
}
