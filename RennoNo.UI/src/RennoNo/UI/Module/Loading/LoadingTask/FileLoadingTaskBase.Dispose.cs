using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public abstract partial class FileLoadingTaskBase
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
