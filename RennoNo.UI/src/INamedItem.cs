/// <summary>
/// Change-notifying item with an editable Name, a read-only UniqueName and a log file type.
/// </summary>
internal interface INamedItem : System.ComponentModel.INotifyPropertyChanged
{
    string Name { get; set; }
    string UniqueName { get; }
    RennoNo.UI.Module.Loading.LoadingTask.LogFileType LogFileType { get; }
}
