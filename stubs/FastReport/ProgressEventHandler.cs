// Stand-in for FastReport (reporting engine): the engine's progress event.
namespace FastReport
{
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
