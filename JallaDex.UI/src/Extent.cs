/// <summary>
/// Holds a rectangle as minimum and maximum X and Y coordinates, and pairs any object value with a
/// display name.
/// </summary>
class Extent {
  public double MinX;
  public double MinY;
  public double MaxX;
  public double MaxY;
  internal Extent ( double minX, double minY, double maxX, double maxY ) {
    this.MinX = minX;
    this.MinY = minY;
    this.MaxX = maxX;
    this.MaxY = maxY;
  }
}
class NamedValue {
  public object Value;
  public string Name;
  public NamedValue ( object value, string name ) {
    this.Value = value;
    this.Name = name;
  }
}
