/// <summary>
/// The watcher's sort pass is run by its one-shot timer: each change (re)starts it, so changes coming close together
/// are sorted in one pass once they stop.
/// </summary>
internal partial class BinarySortWatcher
{
    private void ExecTimerLogic() {
        sortTimer.Stop();
        sortTimer.Start();
    }
}
