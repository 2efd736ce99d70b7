/// <summary>
/// Holds mutable import state; the constructor sets only the enabled flag.
/// </summary>
class ImportState {
  internal bool IsEnabled;
  internal int Row;
  internal int Column;
  internal bool IsDirty;
  internal string Label = string.Empty;
  internal ImportState ( bool isEnabled ) {
    this.IsEnabled = isEnabled;
  }
}
class EmptyMarker {
}
