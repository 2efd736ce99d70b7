internal partial class PolygonShape
{
  /// <summary>
  /// A copy shares the source's holes and their extents; the screen and hit buffers are its own,
  /// so drawing one copy does not overwrite the points another has projected.
  /// </summary>
  private void CopyHoles(PolygonShape source)
  {
    if (source == null)
      return;
    this.labelAtCenter = source.labelAtCenter;
    this.holes = source.holes;
    this.holeExtents = source.holeExtents;
    this.holeSegmentLengths = source.holeSegmentLengths;
    if (this.holes == null)
      return;
    this.holeVisible = new bool[this.holes.Length];
    this.holeScreenPoints = new System.Drawing.PointF[this.holes.Length][];
    this.holeHitPoints = new System.Drawing.PointF[this.holes.Length][];
    for (int h = 0; h < this.holes.Length; h++)
    {
      this.holeScreenPoints[h] = new System.Drawing.PointF[this.holes[h].Length];
      this.holeHitPoints[h] = new System.Drawing.PointF[this.holes[h].Length];
    }
  }
}
